using UnityEngine;

public class HUD : Singleton<HUD>
{
	public GameObject storePanel;
}
