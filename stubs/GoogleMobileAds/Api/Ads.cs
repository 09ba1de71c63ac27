/*
 * Stand-in for the ad plugin's types that the ad client interfaces name; nothing calls a member.
 */
namespace GoogleMobileAds.Api {
	public class AdSize {}
	public class AdRequest {}
}
