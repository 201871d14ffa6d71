using System;

/// <summary>
/// A boss's looks, voice, unlock rule and rewards. Public fields, so a SaveDict can store it.
/// </summary>
public class BossInfo
{
	public BossID bossID;
	public string name;
	public SkinID skinID;
	public ClothingID clothingID;
	public ShoeID shoeID;
	public BeardID beardID;
	public EyeID eyeID;
	public HairID hairID;
	public NoseID noseID;
	public FaceBlemishID faceBlemishID;
	public HatID hatID;
	public GlassesID glassesID;
	public MouthID mouthID;
	public BossVoiceID bossVoiceID;
	public BossUnlockRequirement bossUnlockRequirement;
	public string unlockID;
	public int unlockCount;
	public BossRewardType rewardType1;
	public WeaponPartID rewardID1;
	public int rewardCount1;
	public BossRewardType rewardType2;
	public WeaponPartID rewardID2;
	public int rewardCount2;
	public BossRewardType rewardType3;
	public WeaponPartID rewardID3;
	public int rewardCount3;
	public bool defeated;

	public BossInfo(BossID iBossID, SkinID iSkinID, ClothingID iClothingID, ShoeID iShoeID, BeardID iBeardID,
		EyeID iEyeID, HairID iHairID, NoseID iNoseID, FaceBlemishID iFaceBlemishID, HatID iHatID,
		GlassesID iGlassesID, MouthID iMouthID, BossVoiceID iBossVoiceID,
		BossUnlockRequirement iBossUnlockRequirement = BossUnlockRequirement.None, string iUnlockID = "", int iUnlockCount = 0,
		BossRewardType iRewardType1 = BossRewardType.None, WeaponPartID iRewardID1 = WeaponPartID.None, int iRewardCount1 = 0,
		BossRewardType iRewardType2 = BossRewardType.None, WeaponPartID iRewardID2 = WeaponPartID.None, int iRewardCount2 = 0,
		BossRewardType iRewardType3 = BossRewardType.None, WeaponPartID iRewardID3 = WeaponPartID.None, int iRewardCount3 = 0)
	{
		bossID = iBossID;
		name = iBossID.ToString();
		skinID = iSkinID;
		clothingID = iClothingID;
		shoeID = iShoeID;
		beardID = iBeardID;
		eyeID = iEyeID;
		hairID = iHairID;
		noseID = iNoseID;
		faceBlemishID = iFaceBlemishID;
		hatID = iHatID;
		glassesID = iGlassesID;
		mouthID = iMouthID;
		bossVoiceID = iBossVoiceID;
		bossUnlockRequirement = iBossUnlockRequirement;
		unlockID = iUnlockID;
		unlockCount = iUnlockCount;
		rewardType1 = iRewardType1;
		rewardID1 = iRewardID1;
		rewardCount1 = iRewardCount1;
		rewardType2 = iRewardType2;
		rewardID2 = iRewardID2;
		rewardCount2 = iRewardCount2;
		rewardType3 = iRewardType3;
		rewardID3 = iRewardID3;
		rewardCount3 = iRewardCount3;
	}

	/// <summary>
	/// Defeated once SetBossStateDefeated has run; otherwise Unlocked while the unlock rule holds.
	/// </summary>
	public BossState bossState
	{
		get
		{
			if(defeated)
			{
				return BossState.Defeated;
			}
			bool unlocked = true;
			switch(bossUnlockRequirement)
			{
			case BossUnlockRequirement.BossDefeated:
				BossID unlockBossID;
				unlocked = Enum.TryParse(unlockID, out unlockBossID) &&
					BossModel.instance.GetBossState(unlockBossID) == BossState.Defeated;
				break;
			case BossUnlockRequirement.BossKills:
				unlocked = BossModel.instance.bossKills >= unlockCount;
				break;
			}
			return unlocked ? BossState.Unlocked : BossState.Locked;
		}
	}

	public void SetBossStateDefeated()
	{
		defeated = true;
	}

	public void SetCustomization(BossCustomizationCategory iCategory, int iCustomization)
	{
		switch(iCategory)
		{
		case BossCustomizationCategory.Skin:
			skinID = (SkinID)iCustomization;
			break;
		case BossCustomizationCategory.Clothing:
			clothingID = (ClothingID)iCustomization;
			break;
		case BossCustomizationCategory.Shoe:
			shoeID = (ShoeID)iCustomization;
			break;
		case BossCustomizationCategory.Beard:
			beardID = (BeardID)iCustomization;
			break;
		case BossCustomizationCategory.Eye:
			eyeID = (EyeID)iCustomization;
			break;
		case BossCustomizationCategory.Hair:
			hairID = (HairID)iCustomization;
			break;
		case BossCustomizationCategory.Nose:
			noseID = (NoseID)iCustomization;
			break;
		case BossCustomizationCategory.FaceBlemish:
			faceBlemishID = (FaceBlemishID)iCustomization;
			break;
		case BossCustomizationCategory.Hat:
			hatID = (HatID)iCustomization;
			break;
		case BossCustomizationCategory.Glasses:
			glassesID = (GlassesID)iCustomization;
			break;
		case BossCustomizationCategory.Mouth:
			mouthID = (MouthID)iCustomization;
			break;
		}
	}

	public void SetVoice(int iVoice)
	{
		bossVoiceID = (BossVoiceID)iVoice;
	}

	public void SetName(string iName)
	{
		name = iName;
	}
}
