// Stand-in for the AdMob plugin: the two types its client interfaces name.
namespace GoogleMobileAds.Api
{
	public class AdSize { }
	public class AdRequest { }
}
