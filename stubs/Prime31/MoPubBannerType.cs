// Stand-in for Prime31's MoPub banner sizes.
public enum MoPubBannerType
{
	HEIGHT_50, HEIGHT_90, HEIGHT_250, HEIGHT_600
}
