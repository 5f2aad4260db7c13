/*
 * Library subview view; its list view comes from StoreSubviewView unchanged.
 */
using NorleRel;
using UnityEngine;

public class StoreLibraryView : StoreSubviewView
{
}
