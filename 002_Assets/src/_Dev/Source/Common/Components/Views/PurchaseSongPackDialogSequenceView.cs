/// <summary>
/// Empty view that anchors the purchase sequence presenter; Reset does nothing.
/// </summary>
public class PurchaseSongPackDialogSequenceView : MBView
{
	public override void Reset()
	{
	}
}
