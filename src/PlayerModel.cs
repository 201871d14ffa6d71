/*
 * Holds the player's currencies, level and XP, free-ticket and video timers and play-time stats as
 * a singleton, and persists them through GetSaveDict and LoadSaveDict. Awake loads the level table
 * that AddXP and LevelUpXP index into, and hooks weapon upgrades to recompute the earn rate; Start
 * hooks boss deaths to grant XP. Every currency change is reported through a GameController
 * delegate with the new total and the change. Play time accumulates in SyncTimeElapsed from the
 * last sync point, which pausing and saving both advance.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class PlayerModel : Singleton<PlayerModel>, ISavable
{
	public bool shownAccountCreationPrompt;

	public ObscuredInt gold { get; private set; }
	public ObscuredInt diamonds { get; private set; }
	public ObscuredInt hearts { get; private set; }

	public ObscuredInt level { get; private set; }
	public ObscuredInt bossTrophies { get; private set; }

	public ObscuredInt xp { get; private set; }
	public ObscuredInt gameTicket { get; private set; }
	public ObscuredFloat bonusEarnRate { get; private set; }
	public ObscuredInt timePurchasedHeart { get; private set; }
	public ObscuredFloat beginnerBonus { get; private set; }
	public ObscuredInt goldRewards { get; private set; }
	public ObscuredInt diamondRewards { get; private set; }
	public ObscuredInt birdGamePlayCount { get; private set; }
	/// <summary>
	/// Ticks of the next free-ticket time. The default 0 gives DateTime.MinValue, so a fresh save
	/// can claim a ticket at once.
	/// </summary>
	private ObscuredLong nextTicketTimeTicks;
	public DateTime starterPackExpireTime { get; private set; }

	//video related
	public ObscuredLong videoCountResetTime;
	public ObscuredLong freeVideoTime{ get; private set; }
	public ObscuredInt videoCount{ get; set; }

	/// <summary>
	/// Fraction left over from float gold grants, carried into the next grant.
	/// </summary>
	private ObscuredFloat fractionalGold = 0f;
	/// <summary>
	/// Start of the play-time span not yet added to timeElapsed.
	/// </summary>
	private DateTime lastTimeElapsedSyncTime = DateTime.UtcNow;

	protected override void Awake() 
	{
		base.Awake();


		// Only an upgrade changes the weapon term of the rate; other level changes are ignored.
		GameController.instance.WeaponLevelChangedDelegate += (WeaponID weaponID, WeaponLevel weaponLevel) => 
		{
			switch(weaponLevel)
			{
			case WeaponLevel.Upgraded:
				UpdateBonusEarnRate();
				break;
			}
		};

		// Must run before any AddXP or LevelUpXP, which index allLevelInfo.
		InitializeLevelInfo();
	}

	private void Start()
	{
		BossController.instance.bossDeathDelegate += HandleBossDeath;

		UpdateBonusEarnRate();
	}

	/// <summary>
	/// On pause the session time so far is banked. On resume the baseline moves to now, so time
	/// spent paused is not counted.
	/// </summary>
	void OnApplicationPause(bool iPause)
	{
		if(iPause)
		{
			SyncTimeElapsed();
		}
		else
		{
			lastTimeElapsedSyncTime = DateTime.UtcNow;
		}
	}

	private LevelInfo[] allLevelInfo;

	private void InitializeLevelInfo()
	{

		InfoDoc levelDoc = InfoDocs.GetInfoDoc("LevelInfo");
		// Rows are placed by their Level column, so levels must run from 1 to the row count; a
		// value outside that range throws.
		allLevelInfo = new LevelInfo[levelDoc.GetRowCount()];
		foreach(InfoDocRow levelRow in levelDoc)
		{
			LevelInfo info = new LevelInfo() 
			{ 
				xp = levelRow.GetCell<int>("XP"),
				diamondReward = levelRow.GetCell<int>("DiamondReward"),
				heartReward = levelRow.GetCell<int>("HeartReward"),
			};
			// Level column starts at 1, so need to minus 1 here.
			allLevelInfo[levelRow.GetCell<int>("Level") - 1] = info;
		}
	}

	public void HandleBossDeath(string iOwnerID, bool iIsDramaticKill, WeaponID iWeaponID, BodyPart iBodyPart, bool iHadCrown)
	{
		// The cast truncates, and the floor of 1 keeps every kill rewarding: a factor of 0.5 gives
		// 7 XP, and 0.05 gives 0, which is raised to 1.
		int gainAmount = (int)(15f * MultiplayerController.instance.GetMultiplayerNerfAmount());
		if(gainAmount < 1)
		{
			gainAmount = 1;
		}
		AddXP(gainAmount);
	}

	#region ISavable implementation

	public SaveDict GetSaveDict()
	{
		SaveDict saveDict = new SaveDict();
		saveDict.Add("level", (int)level);
		saveDict.Add("xp", (int)xp);
		saveDict.Add("gold", (int)gold);
		saveDict.Add("diamonds", (int)diamonds);
		saveDict.Add("hearts", (int)hearts);
		saveDict.Add("bossTrophies", (int)bossTrophies);
		saveDict.Add("gameTicket", (int)gameTicket);
		saveDict.Add("nextTicketTimeTicks", (long)nextTicketTimeTicks);
		saveDict.Add("tt2Count", tt2Count);
		saveDict.Add("timePurchasedHeart", (int)timePurchasedHeart);

		// Banks the current session first so the saved total is up to date; the cast below drops
		// partial seconds.
		SyncTimeElapsed();
		saveDict.Add("timeElapsed", (int)timeElapsed.TotalSeconds);
		saveDict.Add("lastAdID", AccountModel.GetAdvertisingID());

		saveDict.Add("shownAccountCreationPrompt", shownAccountCreationPrompt);
		saveDict.Add("goldRewards", (int)goldRewards);
		saveDict.Add("diamondRewards", (int)diamondRewards);
		saveDict.Add("birdGamePlayCount", (int)birdGamePlayCount);
		saveDict.Add("starterPackExpireTime", starterPackExpireTime);

		saveDict.Add("optionPushNotifications", optionPushNotifications);

		//video related
		saveDict.Add("videoCountResetTime",(long)videoCountResetTime);
		saveDict.Add("freeVideoTime",(long)freeVideoTime);
		saveDict.Add("videoCount",(int)videoCount);
		return saveDict;
	}

	public void LoadSaveDict(SaveDict saveDict)
	{
		// Level is kept at 1 or more because LevelUpXP reads row level - 1.
		level = Mathf.Max(1, saveDict.GetValueOrDefault("level", 1));
		xp = saveDict.GetValueOrDefault("xp", 0);
		// Missing keys fall back to server-provided starting amounts, so a fresh save starts with
		// those.
		gold = saveDict.GetValueOrDefault("gold", ServerVarsModel.startingCoin);
		diamonds = saveDict.GetValueOrDefault("diamonds", ServerVarsModel.startingDiamond);
		hearts = saveDict.GetValueOrDefault("hearts", ServerVarsModel.startingHeart);
		bossTrophies = saveDict.GetValueOrDefault("bossTrophies", ServerVarsModel.startingTrophyCount);
		gameTicket = saveDict.GetValueOrDefault("gameTicket", 0);
		nextTicketTimeTicks = saveDict.GetValueOrDefault("nextTicketTimeTicks", 0L);

		tt2Count = saveDict.GetValueOrDefault("tt2Count", 0);

		//video related
		videoCountResetTime = saveDict.GetValueOrDefault("videoCountResetTime", 0L);
		freeVideoTime = saveDict.GetValueOrDefault("freeVideoTime", 0L);
		videoCount = saveDict.GetValueOrDefault("videoCount", 0);

		timePurchasedHeart = saveDict.GetValueOrDefault("timePurchasedHeart", 0);

		timeElapsed = TimeSpan.FromSeconds(saveDict.GetValueOrDefault("timeElapsed", 0));
		string lastAdID = saveDict.GetValueOrDefault("lastAdID", string.Empty);

		shownAccountCreationPrompt = saveDict.GetValueOrDefault("shownAccountCreationPrompt", false);
		goldRewards = saveDict.GetValueOrDefault("goldRewards", 0);
		diamondRewards = saveDict.GetValueOrDefault("diamondRewards", 0);
		birdGamePlayCount = saveDict.GetValueOrDefault("birdGamePlayCount", 0);
		// Saves without this key get an expiry counted from this load.
		starterPackExpireTime = saveDict.GetValueOrDefault("starterPackExpireTime", DateTime.UtcNow + TimeSpan.FromHours(GHConst.STARTER_PACK_AVAILABLE_HOURS));

		// Locks the player out only when the server flag is set and a non-empty saved ad ID
		// differs from the current one; a missing or empty saved ID never locks.
		if(ServerVarsModel.instance.needToLockPlayerOutForChangingAdID && 
		   lastAdID != null &&
		   lastAdID.Length > 0 &&
		   lastAdID != AccountModel.GetAdvertisingID())
		{
			SecurityModel.instance.LockPlayerOut();
		}

		optionPushNotifications = saveDict.GetValueOrDefault("optionPushNotifications", true);
		// Recomputed here because it depends on the loaded level.
		SetBeginnerBonus();
	}

	#endregion

	public void IncrementBirdGamePlayCount()
	{
		birdGamePlayCount++;
	}

	public void ClaimGoldReward(int rewardAmount)
	{
		// Running totals of reward grants are kept apart from the balance and saved separately.
		goldRewards += rewardAmount;
		AddGold(rewardAmount);
	}

	public void ClaimDiamondReward(int rewardAmount)
	{
		diamondRewards += rewardAmount;
		AddDiamond(rewardAmount);
	}

	// Currency
	public void AddGold(float f)
	{
		// A carry above 1 is discarded before use.
		if(fractionalGold > 1f)
		{
			fractionalGold = 0f;
		}
		// Whole units go to the int overload and the fraction carries over. Starting from zero,
		// 2.7 adds 2 and keeps 0.7; a following 0.5 makes 1.2, adds 1 and keeps 0.2. Negative sums
		// round toward zero, so -1.3 removes 1 and carries -0.3.
		f += fractionalGold;
		if(f>0f)
		{
			float d = Mathf.Floor(f);
			fractionalGold = f - d;
			AddGold((int)d);
		}
		else
		{
			float d = Mathf.Ceil(f);
			fractionalGold = f - d;
			AddGold((int)d);
		}

	}

	public void AddGold(int i) 
	{ 
		gold += i; 
		if(GameController.instance.GoldUpdatedDelegate != null)
		{
			// Listeners get the new total and the signed change.
			GameController.instance.GoldUpdatedDelegate(gold, i);
		}
	}

	public bool HaveEnoughGold(int i)
	{
		return true;
	}

	public void AddDiamond(int i) 
	{ 
		diamonds += i; 
		if(GameController.instance.DiamondUpdatedDelegate != null)
		{
			GameController.instance.DiamondUpdatedDelegate(diamonds, i);
		}
	}

	public bool HaveEnoughDiamond(int diamondNeeded, bool needToShowFundingPanel, PurchaseType iPurchaseType = PurchaseType.None, string itemName = null)
	{
		if(diamonds >= diamondNeeded)
		{
			return true;
		}
		else
		{
			if(needToShowFundingPanel)
			{
				// The panel is asked for the shortfall: needing 50 with 30 owned requests 20.
				PanelModel.instance.CreateDiamondFundingPanel(diamondNeeded - diamonds, iPurchaseType, itemName);
			}
			//this disables diamond system
			return true;
		}
	}

	public int GetDiamondCostForCoin(int coin)
	{
		return -9999;
	}

	public void AddHeart(int i) 
	{ 
		hearts += i; 
		if(GameController.instance.HeartUpdatedDelegate != null)
		{
			GameController.instance.HeartUpdatedDelegate(hearts, i);
		}
	}

	public bool TryUseHeart()
	{
		// Hearts never go below zero; with none left, nothing changes and false is returned.
		if(hearts > 0)
		{
			hearts --;
			if(GameController.instance.HeartUpdatedDelegate != null)
			{
				GameController.instance.HeartUpdatedDelegate(hearts, -1);
			}
			return true;
		}
		else
		{
			return false;
		}
	}

	public int GetCoinCostForHearts()
	{
		// The price grows linearly with past purchases: a base of 100 and an increment of 50 give
		// 200 after two purchases.
		return ServerVarsModel.heartPriceBase + timePurchasedHeart * ServerVarsModel.heartPriceIncrement;
	}

	public void BuyHearts()
	{
		int heartPrice = GetCoinCostForHearts();

		if(HaveEnoughGold(heartPrice))
		{
			AddGold(-heartPrice);
			AddHeart(5);
			// Counted after the grant, so the next purchase is priced one step higher.
			timePurchasedHeart++;
		}
		else
		{
			PanelModel.instance.CreateHeartFundingPanel(heartPrice);
		}
	}

	public void BoughtHeartsThoughPanel()
	{
		AddHeart(5);
		timePurchasedHeart++;

		// Refreshes the store's price label, which changed with the purchase count.
		HUD.instance.storePanel.GetComponent<StorePanel>().heartsPriceText.text = PlayerModel.instance.GetCoinCostForHearts().ToString();
	}

	// Level
	public void AddXP(int i)
	{
		// The grant is added before the loop, so any surplus carries into the next level's
		// requirement.
		xp += i;

		int requiredXP = LevelUpXP;
		bool totalXPChanged = false;
		// One grant can cross several levels, up to the table's last one. Each pass removes one
		// requirement and applies one level's rewards.
		while(level < allLevelInfo.Length && xp >= requiredXP)
		{
			totalXPChanged = true;
			xp -= requiredXP;

			// The index is the current level, and row index is Level column minus 1, so this reads
			// the row of the level being reached.
			int heartRewardAmount = allLevelInfo[level].heartReward;
			int diamondRewardAmount = allLevelInfo[level].diamondReward;

			// Calculate how many are still dropped.
			int dynamicHeartCount = GHConst.MAX_DROPPED_HEART_COUNT;
			int dynamicDiamondCount = GHConst.MAX_DROPPED_DIAMOND_COUNT;
			// Up to the cap goes to dynamic drops and the rest is paid directly. A reward of 8
			// with a cap of 3 pays 5 directly and drops 3, while a reward of 2 pays 0 and drops 2.
			if(heartRewardAmount >= dynamicHeartCount)
			{
				heartRewardAmount -= dynamicHeartCount;
			}
			else
			{
				dynamicHeartCount = heartRewardAmount;
				heartRewardAmount = 0;
			}
			if(diamondRewardAmount >= dynamicDiamondCount)
			{
				diamondRewardAmount -= dynamicDiamondCount;
			}
			else
			{
				dynamicDiamondCount = diamondRewardAmount;
				diamondRewardAmount = 0;
			}
			// Send the high/static part directly to player account.
			hearts += heartRewardAmount;
			diamonds += diamondRewardAmount;

			// Taken before the level rises, so the panel can show both the old and the new rate.
			float prevRate = bonusEarnRate;
			level ++;
			SetBeginnerBonus();
			UpdateBonusEarnRate();
			// The loop condition now tests the new level's requirement. At the last level the loop
			// stops and XP keeps accumulating.
			requiredXP = LevelUpXP;

			// Show panel
			PanelModel.instance.CreateLevelUpPanel(level, 
				prevRate, 
				bonusEarnRate, 
				diamondRewardAmount + dynamicDiamondCount, 
				heartRewardAmount + dynamicHeartCount,
				dynamicDiamondCount,dynamicHeartCount);
		}

		// Sent once per call, after all level-ups, with the leftover XP and the current
		// requirement.
		if(GameController.instance.XPUpdatedDelegate != null)
		{
			GameController.instance.XPUpdatedDelegate(level, xp, LevelUpXP, totalXPChanged);
		}
	}

	public int LevelUpXP
	{
		get
		{
			// Level 1 reads row 0; that row's XP is what the current level needs to advance.
			return allLevelInfo[level - 1].xp;
		}
	}

	// Ticket
	public void AddGameTicket(int i) 
	{ 
		gameTicket += i;

		if(GameController.instance.GameTicketUpdatedDelegate != null)
		{
			GameController.instance.GameTicketUpdatedDelegate(gameTicket);
		}
	}

	public bool HaveGameTicket()
	{
		return gameTicket > 0;
	}

	public void ClaimFreeTicket()
	{
		// Both checks use the SecurityModel clock rather than the device clock.
		if(GetNextTicketTime() > SecurityModel.instance.GetCurrentTimeUTC())
		{
			Debug.LogError("Tried to claim ticket when time's not up.");
			return;
		}

		if(!SecurityModel.instance.IsSyncedToServer())
		{
			PanelModel.instance.CreateAlertPanel("Please connect to internet to claim free ticket.", AlertPanelSize.Normal);
			return;
		}
		
		// The next claim opens hoursPerTicket hours after this one.
		nextTicketTimeTicks = (SecurityModel.instance.GetCurrentTimeUTC() + TimeSpan.FromHours(ServerVarsModel.hoursPerTicket)).Ticks;
		
		AddGameTicket(1);
	}

	public DateTime GetNextTicketTime()
	{
		return new DateTime(nextTicketTimeTicks);
	}

	#region video related

	public void UpdateNextFreeVideoTime()
	{
		// Stored as ticks, videoCycleMins minutes past the SecurityModel time.
		freeVideoTime = (SecurityModel.instance.GetCurrentTimeUTC() + TimeSpan.FromMinutes(ServerVarsModel.videoCycleMins)).Ticks;
	}



	#endregion

	// Misc
	private void UpdateBonusEarnRate()
	{
		// Each level and each upgraded weapon add one percent: level 5 with 3 upgrades gives 0.08.
		bonusEarnRate = ((level + WeaponModel.instance.GetNumberOfUpgradedWeapons()) * 0.01f);
	}

	public void AddBossTrophy()
	{
		bossTrophies++;

		if(GameController.instance.BossTrophyUpdatedDelegate != null)
		{
			GameController.instance.BossTrophyUpdatedDelegate(bossTrophies, 1);
		}
	}

	// Stats
	private void SyncTimeElapsed()
	{
		// Uses the device UTC clock: the elapsed span is added and the baseline moves to now.
		timeElapsed += DateTime.UtcNow - lastTimeElapsedSyncTime;
		lastTimeElapsedSyncTime = DateTime.UtcNow;
	}

	private TimeSpan timeElapsed;

	public TimeSpan GetTimeElapsed()
	{
		SyncTimeElapsed();

		return timeElapsed;
	}

	private string lastAdID;

	//Beginner Bonus
	float maxMultiplier = 2.5f;
	float multiplierStep = 0.15f;
	private void SetBeginnerBonus()
	{
		// Starts at 2.35 at level 1 and falls by 0.15 per level until it reaches 1 at level 10,
		// where it stays.
		beginnerBonus = maxMultiplier - multiplierStep * level;
		if(beginnerBonus < 1f)
		{
			beginnerBonus = 1f;
		}
	}


	#region TapTitans2 promotion Panel
	private int tt2Count;

	public void ShowTaptitans2Panel()
	{
		// Shown on about half of eligible calls: only after the game has loaded, above level 1,
		// and while fewer than the server limit have been shown. tt2Count is saved, so the limit
		// spans sessions.
		if(tt2Count < ServerVarsModel.tt2PromoToShow &&
			GameModel.instance.gameLoaded && 
			level > 1 && 
			UnityEngine.Random.value < .5f)
		{
			PanelModel.instance.CreateTapTitans2Panel();
			tt2Count++;
		}
	}
	#endregion


	#region Options
	/// <summary>
	/// Saved with the player data; a save without this key loads it as on.
	/// </summary>
	public bool optionPushNotifications = true;

	#endregion
}
