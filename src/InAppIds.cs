/// <summary>
/// Product ids of the in-app purchases.
/// </summary>
public class InAppIds {
	// The cash offers end in their number, 1 to 4.
	public const string OFFER = AdNetworkID_Android.PACKAGE_NAME + ".offer";
	public const string UNLOCKALL = AdNetworkID_Android.PACKAGE_NAME + ".unlock_all";
}
