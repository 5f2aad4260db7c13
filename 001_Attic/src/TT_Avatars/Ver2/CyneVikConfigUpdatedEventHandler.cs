/// <summary>
/// Handles a change of the avatar's config.
/// </summary>
public delegate void CyneVikConfigUpdatedEventHandler(CyneVikModel sender, CyneVikConfigUpdatedEventArgs args);
