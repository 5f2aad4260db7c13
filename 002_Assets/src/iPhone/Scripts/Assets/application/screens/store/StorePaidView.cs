/*
 * Paid subview view; it adds nothing to StoreSubviewView's list view.
 */
using UnityEngine;
using NorleRel;

public class StorePaidView : StoreSubviewView
{
}
