public interface TTUIHidable {
	void Hide(bool tf);
}
