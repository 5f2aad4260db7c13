/*
 * List view for pack details rows, using DLPackDetailsCellFactory to create DLPackDetailsCellView
 * cells.
 */
using UnityEngine;

public class DLPackDetailsListView : GenericCellListView<DLPackDetailsCellView, DLPackDetailsCellFactory> 
{
}
