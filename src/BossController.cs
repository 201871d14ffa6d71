using System;

/// <summary>
/// The boss fight is not in this program: whoever kills the boss fires bossDeathDelegate and
/// GameController.BossKilledDelegate.
/// </summary>
public class BossController : Singleton<BossController>
{
	public Action<string, bool, WeaponID, BodyPart, bool> bossDeathDelegate;
}
