/// <summary>
/// A piece of an avatar item attached to the body (a mesh...).
/// </summary>
public interface CyneVikItemComponent {
	void DestroyItemComponent();
}
