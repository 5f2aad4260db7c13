/*
 * Maps each banner size enum value to its width and height, and to a MoPubBannerType, for callers
 * placing banners.
 */
using UnityEngine;

public class MopubUtils
{
	public MopubUtils() { }

	public static Vector2 DimensionsFor(MopubBannerSize s)
	{ 
		// A size not listed below falls through the switch and returns (0,0).
		Vector2 dimensions = Vector2.zero;
		switch (s) 
		{
		case MopubBannerSize.S_160x600:
			dimensions.x = 160;
			dimensions.y = 600;
			break;
		
		case MopubBannerSize.S_300x250: 
			dimensions.x = 300;
			dimensions.y = 250;
			break;

		case MopubBannerSize.S_320x50: 
			dimensions.x = 320;
			dimensions.y = 50;
			break;
			
		case MopubBannerSize.S_728x90: 
			dimensions.x = 728;
			dimensions.y = 90;
			break;
			
		}
		
		return dimensions;
	}

	public static MoPubBannerType SizeToP31Type(MopubBannerSize size)
	{
		switch (size) 
		{
		case MopubBannerSize.S_160x600: 	return MoPubBannerType.HEIGHT_600;		
		
		case MopubBannerSize.S_300x250:		return MoPubBannerType.HEIGHT_250;

		case MopubBannerSize.S_320x50:		return MoPubBannerType.HEIGHT_50; 	

		case MopubBannerSize.S_728x90:		return MoPubBannerType.HEIGHT_90;	
			
		}

		// lets assume 320 x 50 if we don't recognize it.
		return MoPubBannerType.HEIGHT_50;
	}

}
