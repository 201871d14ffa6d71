/*
 * Checks the boss model through its singleton: taunts picked by kind, weapon and stage in the
 * current language, with empty text and a warning where nothing matches; boss locking, unlocking
 * and defeat driven by kills sent to the game controller; and the skipping of a boss table row
 * that fails to parse. Each test starts from the reset world and log capture that EngineTest sets
 * up, so the warnings and errors counted here come only from that test.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class BossModelTests : EngineTest
{
	[Fact]
	public void TauntsComeByKindWeaponAndStageInTheChosenLanguage()
	{
		BossModel bossModel = BossModel.instance;
		// Greeting has two lines and the pick is random, so either one is accepted.
		Assert.Contains(bossModel.GetRandomBossText(BossTextID.Greeting), new[] { "You again?", "Back for more?" });
		Assert.Equal("Put that pistol down!", bossModel.GetRandomBossWeaponText(WeaponID.Pistol));
		Assert.Equal("No refunds in my shop!", bossModel.GetRandomBossStageText(StageID.GameShop));
		// A mirror stage takes the lines of the stage 30 below it.
		Assert.Equal("The show must go on!", bossModel.GetRandomBossStageText(StageID.TheatreMirror));

		// The model was fetched before this switch, so lookups read the language at each call
		// rather than once.
		LocalizationModel.instance.language = Language.French;
		Assert.Equal("Le spectacle doit continuer !", bossModel.GetRandomBossStageText(StageID.Theatre));
		// No translation: the English line.
		Assert.Equal("That is company property!", bossModel.GetRandomBossText(BossTextID.Hurt));
		// Neither the French lines nor the English fallback log a warning.
		Assert.Empty(warnings);
	}

	[Fact]
	public void StageWeaponOrKindsWithNoLinesGiveEmptyTextAndAWarning()
	{
		BossModel bossModel = BossModel.instance;
		Assert.Equal("", bossModel.GetRandomBossText(BossTextID.Stage));
		Assert.Equal("", bossModel.GetRandomBossText(BossTextID.Weapon));
		Assert.Equal("", bossModel.GetRandomBossText(BossTextID.Idle));
		Assert.Equal("", bossModel.GetRandomBossWeaponText(WeaponID.Eggs));
		Assert.Equal("", bossModel.GetRandomBossStageText(StageID.None));
		// Each of the five empty lookups above adds exactly one warning, so none of them fails
		// silently.
		Assert.Equal(5, warnings.Count);
	}

	[Fact]
	public void BossesUnlockByTheirRuleAndAKillMarksTheBossDefeated()
	{
		BossModel bossModel = BossModel.instance;
		BossInfo jack = bossModel.GetBossInfo(BossID.JackStuckUp);
		Assert.Equal(ClothingID.JackStuckUp, jack.clothingID);
		Assert.Equal(BossVoiceID.Deep, jack.bossVoiceID);
		// unlockID names the boss whose defeat unlocks this one, as the state checks below bear
		// out.
		Assert.Equal("JoeOffice", jack.unlockID);
		Assert.Equal(WeaponPartID.PistolGrip, jack.rewardID1);
		Assert.Equal(BossRewardType.Diamond, jack.rewardType2);
		Assert.Equal(5, jack.rewardCount2);

		Assert.Equal(BossState.Unlocked, bossModel.GetBossState(BossID.JoeOffice));
		Assert.Equal(BossState.Locked, bossModel.GetBossState(BossID.JackStuckUp));
		Assert.Equal(BossState.Locked, bossModel.GetBossState(BossID.HeatherGossip));

		// One kill turns JoeOffice Defeated and opens JackStuckUp, whose unlockID is JoeOffice,
		// while HeatherGossip stays Locked.
		GameController.instance.BossKilledDelegate(BossID.JoeOffice);
		Assert.Equal(BossState.Defeated, bossModel.GetBossState(BossID.JoeOffice));
		Assert.Equal(BossState.Unlocked, bossModel.GetBossState(BossID.JackStuckUp));
		Assert.Equal(BossState.Locked, bossModel.GetBossState(BossID.HeatherGossip));

		// A boss with no info counts too, and stays Unlocked.
		GameController.instance.BossKilledDelegate(BossID.SamFreaky);
		GameController.instance.BossKilledDelegate(BossID.SamFreaky);
		// Kills are not counted once per boss: one JoeOffice kill plus two SamFreaky kills gives
		// 3.
		Assert.Equal(3, bossModel.bossKills);
		Assert.Equal(BossState.Unlocked, bossModel.GetBossState(BossID.SamFreaky));
		// The SamFreaky kills are what turn HeatherGossip from Locked to Unlocked here.
		Assert.Equal(BossState.Unlocked, bossModel.GetBossState(BossID.HeatherGossip));
	}

	[Fact]
	public void ATableRowWithACellThatDoesNotParseIsLoggedAndSkipped()
	{
		string table = Path.Combine(AppContext.BaseDirectory, "Resources", "InfoDocs", "BossInfo.txt");
		string original = File.ReadAllText(table);
		try
		{
			// Copies the file's second line with boss and skin swapped; Purple fails as a SkinID,
			// so that row cannot load.
			File.AppendAllText(table, original.Split('\n')[1].Replace("JoeOffice\tWhite", "SamFreaky\tPurple") + "\n");
			Assert.Null(BossModel.instance.GetBossInfo(BossID.SamFreaky));
			// Only the bad row is dropped; JoeOffice's row still loads, and the error names the
			// boss of the row that failed.
			Assert.NotNull(BossModel.instance.GetBossInfo(BossID.JoeOffice));
			Assert.Contains("SkinID parsing failed at SamFreaky", errors);
		}
		finally
		{
			// Restoring in finally keeps the shared resource file whole for later tests even when
			// an assertion throws.
			File.WriteAllText(table, original);
		}
	}
}
