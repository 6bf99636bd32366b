/// <summary>
/// The game's ids on Android. No billing key is kept here.
/// </summary>
public class AdNetworkID_Android {
	public const string PACKAGE_NAME = "com.example.game";
	public const string INAPP_ID = "";
}
