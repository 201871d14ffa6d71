/*
 * Checks saving and loading across restarts, where StartGame empties the world and a fresh
 * SaveModel reads the save folder again. Custom bosses come back after a restart without any pause
 * or quit, their edits come back after a pause message, and the main save's count of them is kept
 * even when the secondary save is gone. Player progress, boss kills and the last boss come back
 * after a quit message. A main save whose lastAdID differs from this device's advertising ID turns
 * touch off and opens one alert, which WriteMainSave sets up by writing the JSON directly.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveModelTests : EngineTest
{
	private static BossInfo NewCustomBoss()
	{
		// Dark skin sets these bosses apart from the White-skinned placeholders checked at the end
		// of the first test.
		return new BossInfo(BossID.Custom, SkinID.Dark, ClothingID.JoeOffice, ShoeID.JoeOffice, BeardID.None,
			EyeID.JoeOffice, HairID.JoeOffice, NoseID.None, FaceBlemishID.None, HatID.None, GlassesID.None,
			MouthID.JoeOffice, BossVoiceID.Default);
	}

	private static void WriteMainSave(string json)
	{
		// EngineTest only chooses the save folder's path, so it may not exist yet.
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(Path.Combine(Application.persistentDataPath, "MainSave.json"), json);
	}

	[Fact]
	public void CustomBossesAreWrittenAtOnceEditedAndBackAfterARestart()
	{
		StartGame();
		BossModel.instance.AddCustomBoss(NewCustomBoss());
		BossModel.instance.AddCustomBoss(NewCustomBoss());

		// Not quit: the bosses come back from the secondary save written when they were added.
		StartGame();
		Assert.Equal(2, BossModel.instance.GetCustomBossCount());
		BossModel.instance.SetCustomInfosCustomization(1, BossCustomizationCategory.Hat, (int)HatID.CrownJoe);
		BossModel.instance.SetCustomVoice(1, (int)BossVoiceID.High);
		BossModel.instance.SetCustomName(1, "Big Boss");
		// Index 2 is past the last of the two bosses (0 and 1); exactly one error is expected from
		// these edits.
		BossModel.instance.SetCustomName(2, "Nobody");
		Assert.Single(errors);

		Engine.SendApplicationMessage("OnApplicationPause", true);
		StartGame();
		BossInfo boss = BossModel.instance.GetCustomBoss(1);
		Assert.Equal(2, BossModel.instance.GetCustomBossCount());
		Assert.Equal(HatID.CrownJoe, boss.hatID);
		Assert.Equal(BossVoiceID.High, boss.bossVoiceID);
		Assert.Equal("Big Boss", boss.name);
		// Boss 0 keeps no hat, so the edits at index 1 touched only that boss.
		Assert.Equal(HatID.None, BossModel.instance.GetCustomBoss(0).hatID);

		// The main save counts them; without the secondary save that many placeholders stand in.
		File.Delete(Path.Combine(Application.persistentDataPath, "SecondarySave.json"));
		StartGame();
		Assert.Equal(2, BossModel.instance.GetCustomBossCount());
		// A White skin shows this is a placeholder, not the Dark boss that was added.
		Assert.Equal(SkinID.White, BossModel.instance.GetCustomBoss(1).skinID);
	}

	[Fact]
	public void ANewStartGivesStartingValuesAndProgressWrittenOnQuitIsBack()
	{
		StartGame();
		PlayerModel player = PlayerModel.instance;
		Assert.Equal(1, (int)player.level);
		Assert.Equal(ServerVarsModel.startingCoin, (int)player.gold);
		Assert.Equal(ServerVarsModel.startingDiamond, (int)player.diamonds);
		Assert.Equal(ServerVarsModel.startingHeart, (int)player.hearts);
		Assert.Equal(ServerVarsModel.startingTrophyCount, (int)player.bossTrophies);

		// From level 1 this ends at level 2 with 5 xp left over, as the first check after the
		// restart shows.
		player.AddXP(player.LevelUpXP + 5);
		player.AddGold(25);
		player.AddGameTicket(2);
		GameController.instance.BossKilledDelegate(BossID.JoeOffice);
		// HeatherGossip's SamNerd glasses are checked after the restart, so the whole info must
		// come back, not only its ID.
		BossModel.instance.lastBossInfo = BossModel.instance.GetBossInfo(BossID.HeatherGossip);
		// Snapshot taken before the quit, which the restart must reproduce exactly.
		int[] progress = { player.level, player.xp, player.gold, player.hearts, player.gameTicket };

		Engine.SendApplicationMessage("OnApplicationQuit");
		StartGame();
		player = PlayerModel.instance;
		Assert.Equal(new[] { 2, 5 }, new int[] { player.level, player.xp });
		Assert.Equal(progress, new int[] { player.level, player.xp, player.gold, player.hearts, player.gameTicket });
		Assert.Equal(BossState.Defeated, BossModel.instance.GetBossState(BossID.JoeOffice));
		Assert.Equal(1, BossModel.instance.bossKills);
		Assert.Equal(BossID.HeatherGossip, BossModel.instance.lastBossInfo.bossID);
		Assert.Equal(GlassesID.SamNerd, BossModel.instance.lastBossInfo.glassesID);
		Assert.True(GameModel.instance.gameLoaded);
	}

	[Fact]
	public void ASaveMadeUnderAnotherAdvertisingIDLocksThePlayerOut()
	{
		WriteMainSave("{\"PlayerModel\":{\"lastAdID\":\"another-device\"}}");
		StartGame();
		// The lock shows up as the log line the touch switch writes when turned off, plus one
		// AlertPanel.
		Assert.Contains("GH: Set touch enabled:False", logs);
		Assert.Single(Panels("AlertPanel"));
	}

	[Fact]
	public void ASaveWithNoAdvertisingIDOrThisDevicesDoesNotLock()
	{
		// A save with no lastAdID loads normally; gold 7 shows the file was read.
		WriteMainSave("{\"PlayerModel\":{\"gold\":7}}");
		StartGame();
		Assert.Equal(7, (int)PlayerModel.instance.gold);
		// Overwrites the same save with this device's own ID; logs gather over both starts, so the
		// checks below cover each.
		WriteMainSave("{\"PlayerModel\":{\"lastAdID\":\"" + AccountModel.GetAdvertisingID() + "\"}}");
		StartGame();
		Assert.DoesNotContain("GH: Set touch enabled:False", logs);
		Assert.Empty(Panels("AlertPanel"));
	}
}
