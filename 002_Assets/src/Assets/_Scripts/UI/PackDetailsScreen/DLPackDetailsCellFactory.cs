/*
 * Cell view factory that produces DLPackDetailsCellView cells for the pack details list.
 */
using UnityEngine;


public class DLPackDetailsCellFactory : GenericCellViewFactory<DLPackDetailsCellView> 
{   
}
