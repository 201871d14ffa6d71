using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

public class SecurityModel : Singleton<SecurityModel>
{
	public string timeServerURL;

	private TimeSpan serverTimeOffset = TimeSpan.Zero;
	private bool syncedToServer;

	/// <summary>
	/// Asks the time server for the time once and keeps how far the device clock is off.
	/// </summary>
	private IEnumerator Start()
	{
		WWW www = new WWW(timeServerURL);
		yield return www;
		if(string.IsNullOrEmpty(www.error))
		{
			serverTimeOffset = DateTime.Parse(www.text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind) - DateTime.UtcNow;
			syncedToServer = true;
			Debug.Log("Synced to time server, offset " + serverTimeOffset);
		}
		else
		{
			Debug.LogWarning("Time server sync failed: " + www.error);
		}
	}

	public DateTime GetCurrentTimeUTC()
	{
		return DateTime.UtcNow + serverTimeOffset;
	}

	public bool IsSyncedToServer()
	{
		return syncedToServer;
	}

	public void LockPlayerOut()
	{
		PlaySceneController.SetTouchEnabled(false);
		PanelModel.instance.CreateAlertPanel("This save was made on another device, so the game is locked.", AlertPanelSize.Normal);
	}
}
