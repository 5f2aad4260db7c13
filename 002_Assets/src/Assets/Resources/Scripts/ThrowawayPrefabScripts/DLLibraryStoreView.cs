/*
 * Library subview view; it adds nothing to StoreSubviewView.
 */
using UnityEngine;

public class DLLibraryStoreView : StoreSubviewView
{
	#region Inspector Dependencies
    #endregion
}
