using UnityEngine;

/// <summary>
/// Each panel is a GameObject under PanelModel whose TextMesh holds the panel's text.
/// </summary>
public class PanelModel : Singleton<PanelModel>
{
	private GameObject CreatePanel(string panelName, string text)
	{
		GameObject panel = new GameObject(panelName);
		panel.transform.parent = transform;
		panel.AddComponent<TextMesh>().text = text;
		Debug.Log(panelName + ": " + text);
		return panel;
	}

	public void CreateAlertPanel(string text, AlertPanelSize size)
	{
		CreatePanel("AlertPanel", text);
	}

	public void CreateDiamondFundingPanel(int diamondsNeeded, PurchaseType purchaseType, string itemName)
	{
		CreatePanel("DiamondFundingPanel", diamondsNeeded + " more diamonds needed for " + itemName);
	}

	public void CreateHeartFundingPanel(int price)
	{
		CreatePanel("HeartFundingPanel", "Hearts cost " + price + " gold");
	}

	/// <summary>
	/// Nothing in this program drops pickups, so the dropped part is handed to the player here.
	/// </summary>
	public void CreateLevelUpPanel(int level, float prevRate, float newRate, int diamonds, int hearts, int droppedDiamonds, int droppedHearts)
	{
		CreatePanel("LevelUpPanel", "Level " + level + "! Earn rate " + prevRate + " -> " + newRate +
			", " + diamonds + " diamonds, " + hearts + " hearts");
		PlayerModel.instance.AddDiamond(droppedDiamonds);
		PlayerModel.instance.AddHeart(droppedHearts);
	}

	public void CreateTapTitans2Panel()
	{
		CreatePanel("PromoPanel", "Try our other game!");
	}
}
