using System.Collections.Generic;

public class WeaponModel : Singleton<WeaponModel>
{
	private Dictionary<WeaponID, WeaponLevel> weaponLevels = new Dictionary<WeaponID, WeaponLevel>();

	public void SetWeaponLevel(WeaponID weaponID, WeaponLevel weaponLevel)
	{
		weaponLevels[weaponID] = weaponLevel;
		if(GameController.instance.WeaponLevelChangedDelegate != null)
		{
			GameController.instance.WeaponLevelChangedDelegate(weaponID, weaponLevel);
		}
	}

	public int GetNumberOfUpgradedWeapons()
	{
		int count = 0;
		foreach(WeaponLevel weaponLevel in weaponLevels.Values)
		{
			if(weaponLevel == WeaponLevel.Upgraded)
			{
				count++;
			}
		}
		return count;
	}
}
