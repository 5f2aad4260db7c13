/*
 * Describes a single ad entry and the enum of ad kinds. REPORT_LINK is pinned to 5, while the
 * other kinds take the values 0 to 3.
 */
using System;

[Serializable]
public enum AdDataType {
	TICKER, MESSAGE_BOX, WEB_PAGE, BANNER, REPORT_LINK = 5
}

public interface AdDataModel : Model
{
	int IdNum {get; set; }
	
	int SongId{ get; set; }
	
	float ShowPercent { get; set; }

	bool ShowOnce { get; set; }

	AdDataType AdType { get; set; }

	string MessageBoxText { get; set; }

	string AdContent { get; set; }
	
	string AdUrl { get; set; }
	
	string YesButton { get; set; }
	
	string NoButton { get; set; }
}
