using UnityEngine;

public class AccountModel
{
	/// <summary>
	/// The device's advertising id. The ad service is not in this program: the device's unique
	/// identifier stands in for it.
	/// </summary>
	public static string GetAdvertisingID()
	{
		return SystemInfo.deviceUniqueIdentifier;
	}
}
