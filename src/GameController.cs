using System;

public class GameController : Singleton<GameController>
{
	public Action<BossID> BossKilledDelegate;
	public Action<WeaponID, WeaponLevel> WeaponLevelChangedDelegate;
	// Each currency delegate gets the new total and the change.
	public Action<int, int> GoldUpdatedDelegate;
	public Action<int, int> DiamondUpdatedDelegate;
	public Action<int, int> HeartUpdatedDelegate;
	public Action<int, int> BossTrophyUpdatedDelegate;
	public Action<int, int, int, bool> XPUpdatedDelegate;
	public Action<int> GameTicketUpdatedDelegate;
}
