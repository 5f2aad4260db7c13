public interface CyneVikItemComponent {
	void DestroyItemComponent();
}
