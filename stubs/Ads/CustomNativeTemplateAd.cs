// Stand-in for the Google Mobile Ads native ad class: empty.
namespace GoogleMobileAds.Api
{
	public class CustomNativeTemplateAd { }
}
