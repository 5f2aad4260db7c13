using System;

public interface TTUIClickable : TTUIHidable {
	event EventHandler Clicked;
}
