/// <summary>
/// Values the game's server would send; the server can't be had, so these are the defaults.
/// </summary>
public class ServerVarsModel : Singleton<ServerVarsModel>
{
	public static int startingCoin = 100;
	public static int startingDiamond = 10;
	public static int startingHeart = 5;
	public static int startingTrophyCount = 0;
	public static int heartPriceBase = 100;
	public static int heartPriceIncrement = 50;
	public static int hoursPerTicket = 4;
	public static int tt2PromoToShow = 3;
	public static int videoCycleMins = 30;

	public bool needToLockPlayerOutForChangingAdID = true;
}
