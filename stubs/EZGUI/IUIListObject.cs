// Stand-in for EZ GUI's IUIListObject: an item of a UIScrollList.
public interface IUIListObject : IUIObject
{
	int Index { get; set; }

	UIScrollList List { get; set; }
}
