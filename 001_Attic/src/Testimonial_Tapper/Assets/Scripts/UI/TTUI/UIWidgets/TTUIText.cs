public interface TTUIText : TTUIHidable {
	string Text { get; set; }
}
