using UnityEngine;

/// <summary>
/// Singleton place for the pack-details screen, named "pack_details".
/// </summary>
public class PackDetailsScreen :  Place {

    protected PackDetailsScreen() : base("pack_details") { }
    public static readonly PackDetailsScreen PLACE = new PackDetailsScreen();
}
