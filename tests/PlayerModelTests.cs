/*
 * Exercises the player model's progression and economy through a running game. Boss kills and
 * AddXP feed levels and level-up rewards. Gold, diamond and heart calls update balances and open
 * panels. Free tickets depend on time-server sync, and play time, video timers, trophies and a
 * promo panel are checked last. Each test starts the game (the last writes a save just before),
 * then reads PlayerModel.instance and the GameController delegates, so every check sees the state
 * built by the calls above it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

public class PlayerModelTests : EngineTest
{
	/// <summary>
	/// Read fresh on every use, so after Engine.Reset in the ticket test it returns whichever
	/// instance is current.
	/// </summary>
	private static PlayerModel Player
	{
		get { return PlayerModel.instance; }
	}

	private static void KillBoss()
	{
		// Invokes the boss death delegate directly, so the reward path runs without a fight; the
		// reward it yields depends on the player count at that moment.
		BossController.instance.bossDeathDelegate("boss", false, WeaponID.Pistol, null, false);
	}

	[Fact]
	public void BossKillsGiveNerfedXPAndLevelsUpWithSplitRewards()
	{
		StartGame();
		KillBoss();
		// The three kills are expected to give 15 XP solo, 7 with two players and 1 with twenty,
		// and their 23 stays under the 30 that level 2 needs, so no level-up panel opens.
		MultiplayerController.instance.playerCount = 2;
		KillBoss();
		MultiplayerController.instance.playerCount = 20;
		KillBoss();
		Assert.Equal(15 + 7 + 1, (int)Player.xp);
		Assert.Empty(Panels("LevelUpPanel"));

		List<int> dropped = new List<int>();
		// Diamond changes go in as given and heart changes negated, so one list keeps their order
		// and still tells the two apart.
		GameController.instance.DiamondUpdatedDelegate += (total, change) => dropped.Add(change);
		GameController.instance.HeartUpdatedDelegate += (total, change) => dropped.Add(-change);
		int[] xpUpdate = null;
		// Keeps only the last update: the new level, the XP needed for the next one, and whether a
		// level was gained.
		GameController.instance.XPUpdatedDelegate += (level, xp, levelUpXP, levelled) =>
			xpUpdate = new[] { level, levelUpXP, levelled ? 1 : 0 };
		// 23 + 52 = 75 XP: 30 to level 2, 45 to level 3.
		Player.AddXP(52);

		Assert.Equal(3, (int)Player.level);
		Assert.Equal(0, (int)Player.xp);
		// Level 3's threshold is 60, and one AddXP that crosses two levels still reports as
		// levelled.
		Assert.Equal(new[] { 3, 60, 1 }, xpUpdate);
		// Level 2 gives 5 diamonds (3 dropped) and 2 hearts (all dropped); level 3 gives 2 diamonds
		// (all dropped) and 5 hearts (3 dropped).
		Assert.Equal(new[] { 3, -2, 2, -3 }, dropped);
		// Ten starting diamonds plus both level gifts.
		Assert.Equal(10 + 5 + 2, (int)Player.diamonds);
		// Five starting hearts plus both level gifts.
		Assert.Equal(5 + 2 + 5, (int)Player.hearts);
		List<string> panels = Panels("LevelUpPanel");
		Assert.Equal(2, panels.Count);
		// One panel per level gained, in order, each ending with that level's rewards.
		Assert.StartsWith("LevelUpPanel: Level 2!", panels[0]);
		Assert.EndsWith("5 diamonds, 2 hearts", panels[0]);
		Assert.EndsWith("2 diamonds, 5 hearts", panels[1]);
		// Earn rate and beginner bonus follow the new level; the bonus is expected at 2.5 less
		// 0.15 for each of the three levels.
		Assert.Equal(0.03f, (float)Player.bonusEarnRate, 4);
		Assert.Equal(2.5f - 0.15f * 3, (float)Player.beginnerBonus, 4);

		// 900 XP takes level 3 to the table's last level, 10; the rest stays as XP there.
		Player.AddXP(1200);
		Assert.Equal(10, (int)Player.level);
		Assert.Equal(300, (int)Player.xp);
	}

	[Fact]
	public void CurrencyRewardsAndHeartStore()
	{
		StartGame();
		// Gold is fractional but read truncated: 100.4 still shows 100, and 0.8 more makes 101.2,
		// so the ten-gold claim leaves 111.
		Player.AddGold(0.4f);
		Assert.Equal(100, (int)Player.gold);
		Player.AddGold(0.8f);
		Player.ClaimGoldReward(10);
		Assert.Equal(111, (int)Player.gold);
		Assert.Equal(10, (int)Player.goldRewards);

		// 10 starting diamonds plus 3 added and 2 claimed give 15.
		Player.AddDiamond(3);
		Player.ClaimDiamondReward(2);
		Assert.Equal(15, (int)Player.diamonds);
		Assert.Equal(2, (int)Player.diamondRewards);
		// Having exactly the price is enough and opens nothing; a shortfall of 5 opens the funding
		// panel naming it.
		Assert.True(Player.HaveEnoughDiamond(15, true));
		Assert.Empty(Panels("DiamondFundingPanel"));
		Player.HaveEnoughDiamond(20, true);
		Assert.StartsWith("DiamondFundingPanel: 5 more", Assert.Single(Panels("DiamondFundingPanel")));

		// Five hearts can be spent; the sixth attempt fails and the count stays at zero.
		for(int i = 0; i < 5; ++i)
		{
			Assert.True(Player.TryUseHeart());
		}
		Assert.False(Player.TryUseHeart());
		Assert.Equal(0, (int)Player.hearts);

		// Each purchase adds five hearts; the first costs 100 gold and the second is charged its
		// full 150, leaving 11 - 150.
		Player.BuyHearts();
		Assert.Equal(11, (int)Player.gold);
		Assert.Equal(150, Player.GetCoinCostForHearts());
		Player.BuyHearts();
		Assert.Equal(11 - 150, (int)Player.gold);
		Assert.Equal(10, (int)Player.hearts);

		// The store panel and its price text are wired up because buying through the panel
		// refreshes that text to the next price, 250.
		StorePanel storePanel = new GameObject("StorePanel").AddComponent<StorePanel>();
		storePanel.heartsPriceText = new GameObject("HeartsPriceText").AddComponent<TextMesh>();
		HUD.instance.storePanel = storePanel.gameObject;
		Player.BoughtHeartsThoughPanel();
		Assert.Equal(15, (int)Player.hearts);
		Assert.Equal("250", storePanel.heartsPriceText.text);
	}

	[Fact]
	public void FreeTicketNeedsSyncAndWaitsHoursPerTicket()
	{
		StartGame();
		// Before any server sync the claim grants nothing and raises an alert.
		Player.ClaimFreeTicket();
		Assert.Equal(0, (int)Player.gameTicket);
		Assert.Single(Panels("AlertPanel"));

		using(TimeServer server = new TimeServer())
		{
			// Reset drops the unsynced state; a fresh SaveModel is pointed at the local time
			// server, and frames run with 10 ms sleeps for up to 500 rounds until it syncs.
			Engine.Reset();
			new GameObject("SaveModel").AddComponent<SaveModel>();
			SecurityModel.instance.timeServerURL = server.url;
			for(int i = 0; i < 500 && !SecurityModel.instance.IsSyncedToServer(); ++i)
			{
				RunFrames(1);
				Thread.Sleep(10);
			}
			Assert.True(SecurityModel.instance.IsSyncedToServer());

			Player.ClaimFreeTicket();
			Assert.Equal(1, (int)Player.gameTicket);
			TimeSpan wait = Player.GetNextTicketTime() - SecurityModel.instance.GetCurrentTimeUTC();
			// The next ticket is about hoursPerTicket away; the 0.01-hour margin covers time
			// passed since the claim.
			Assert.InRange(wait.TotalHours, ServerVarsModel.hoursPerTicket - 0.01, ServerVarsModel.hoursPerTicket);

			Player.ClaimFreeTicket();
			Assert.Equal(1, (int)Player.gameTicket);
			// A second claim before that time adds no ticket, logs one error and opens no further
			// alert.
			Assert.Contains("not up", Assert.Single(errors));
			Assert.Single(Panels("AlertPanel"));
		}
	}

	[Fact]
	public void UpgradedWeaponRaisesEarnRate()
	{
		StartGame();
		float rate = Player.bonusEarnRate;
		// One weapon upgrade adds 0.01 to the earn rate.
		WeaponModel.instance.SetWeaponLevel(WeaponID.Pistol, WeaponLevel.Upgraded);
		Assert.Equal(rate + 0.01f, (float)Player.bonusEarnRate, 4);
	}

	[Fact]
	public void VideoBirdTrophyTimePlayedAndPromo()
	{
		// A save holding a timeElapsed of 3600, read as one hour, is written before StartGame so
		// the model loads it.
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(Path.Combine(Application.persistentDataPath, "MainSave.json"),
			"{\"PlayerModel\":{\"timeElapsed\":3600}}");
		DateTime before = DateTime.UtcNow;
		StartGame();
		// Play time keeps growing from the loaded hour, so the surplus lies between one tick and
		// the wall time since loading began.
		TimeSpan played = Player.GetTimeElapsed() - TimeSpan.FromHours(1);
		Assert.InRange(played, TimeSpan.FromTicks(1), DateTime.UtcNow - before);

		DateTime now = SecurityModel.instance.GetCurrentTimeUTC();
		Player.UpdateNextFreeVideoTime();
		// freeVideoTime holds DateTime ticks; the next video is videoCycleMins away, with a minute
		// of slack.
		TimeSpan untilVideo = new DateTime((long)Player.freeVideoTime) - now;
		Assert.InRange(untilVideo.TotalMinutes, ServerVarsModel.videoCycleMins, ServerVarsModel.videoCycleMins + 1);

		Player.IncrementBirdGamePlayCount();
		Assert.Equal(1, (int)Player.birdGamePlayCount);
		int[] trophies = null;
		GameController.instance.BossTrophyUpdatedDelegate += (total, change) => trophies = new[] { total, change };
		Player.AddBossTrophy();
		Assert.Equal(new[] { 1, 1 }, trophies);

		// Promo panels stay hidden at the start and, after AddXP(30), while the game isn't loaded;
		// once loaded, 200 calls show exactly tt2PromoToShow of them.
		for(int i = 0; i < 200; ++i)
		{
			Player.ShowTaptitans2Panel();
		}
		Assert.Empty(Panels("PromoPanel"));
		Player.AddXP(30);
		GameModel.instance.gameLoaded = false;
		for(int i = 0; i < 200; ++i)
		{
			Player.ShowTaptitans2Panel();
		}
		Assert.Empty(Panels("PromoPanel"));
		GameModel.instance.gameLoaded = true;
		for(int i = 0; i < 200; ++i)
		{
			Player.ShowTaptitans2Panel();
		}
		Assert.Equal(ServerVarsModel.tt2PromoToShow, Panels("PromoPanel").Count);
	}
}
