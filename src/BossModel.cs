/*
 * Holds the game's boss data. During Awake it loads boss dialogue lines from the "BossText" info
 * doc and boss appearance, unlock and reward rows from the "BossInfo" info doc, then serves random
 * localized lines from them. Defeat state lives on each BossInfo in allBossInfo, and kills arrive
 * through a GameController delegate. A saved list of defeated IDs is applied to that table whether
 * the table or the save is loaded first. Custom bosses are split across two saves: the primary
 * stores only their count, and the secondary stores the full BossInfo list.
 */
using System.Collections.Generic;
using UnityEngine;

public class BossModel : Singleton<BossModel>, ISavable
{
    /// <summary>
    /// Lines keyed by the row's BossTextID, with each array holding every TextEnglish cell for that
    /// key in row order. Stage and Weapon rows go to the two tables below, so those two IDs are
    /// never keys here.
    /// </summary>
    private Dictionary<BossTextID, string[]> allBossText = new Dictionary<BossTextID, string[]>();
    /// <summary>
    /// Lines from Stage rows, keyed by the StageTextID parsed from each row's SecondaryKey cell.
    /// </summary>
    private Dictionary<StageTextID, string[]> allStageText = new Dictionary<StageTextID, string[]>();
    /// <summary>
    /// Lines from Weapon rows, keyed by the WeaponID parsed from each row's SecondaryKey cell.
    /// </summary>
    private Dictionary<WeaponID, string[]> allWeaponText = new Dictionary<WeaponID, string[]>();

    /// <summary>
    /// Defeated IDs read from the primary save. They are used only to mark entries of allBossInfo
    /// as defeated, and RecordBossDefeat never adds to this list.
    /// </summary>
    private List<BossID> defeatedBosses = new List<BossID>();
    /// <summary>
    /// Rises by one on every RecordBossDefeat call, even for an ID with no BossInfo entry. It is
    /// stored in and restored from the primary save.
    /// </summary>
    public int bossKills { get; private set; }
    private Dictionary<BossID, BossInfo> allBossInfo = new Dictionary<BossID, BossInfo>();
    /// <summary>
    /// Custom bosses addressed by list position; the index taken by the GetCustomBoss and Set...
    /// methods is a position in this list.
    /// </summary>
    private List<BossInfo> allCustomInfo = new List<BossInfo>();
    /// <summary>
    /// Custom boss count read from the primary save; LoadSaveDict uses it only to build
    /// placeholders while the list is still empty.
    /// </summary>
    private int customBosses;
    public BossInfo lastBossInfo;

    /// <summary>
    /// Member values run from 0 (None) to 30 (FinalBossJoe). GetRandomBossStageText casts StageID
    /// numbers straight into this enum, so inserting or reordering members changes which stage text
    /// each stage gets.
    /// </summary>
    public enum StageTextID
    {
        None,
        Office,
        GameShop,
        Theatre,
        CampSite,
        MysticRuins,
        DinoJungle,
        Cemetary,
        PainChamber,
        HauntedMansion,
        FrozenCastle,
        FantasyForest,
        DragonLair,
        RaptureCity,
        PirateShipUnderwater,
        SuperHeroLab,
        SpaceClub,
        SpaceCasino,
        AlienShip,
        MineCraftFall,
        ThemePark,
        EightBitWorld,
        InsidePC,
        InsideMouth,
        Backyard,
        Limbo,
        CastleInTheSky,
        Inferno,
        BossFactory,
        GameStudio,
        FinalBossJoe,
    }

    protected override void Awake()
    {
        base.Awake();
        // Every boss kill that GameController reports reaches RecordBossDefeat from here on, so
        // GameController's singleton must be reachable during this Awake.
        Singleton<GameController>.instance.BossKilledDelegate += RecordBossDefeat;
        // Fills the three text tables once; they are only ever added to with Dictionary.Add.
        LoadAllBossText();
        LoadBossInfo();
	}

    protected void Start()
    {
    }

    public SaveDict GetSaveDict()
    {
        // Defeated IDs are rebuilt from the live boss states, not copied from defeatedBosses, so
        // kills recorded during this session are included.
        SaveDict saveDict = new SaveDict();
        
        List<BossID> defeatedBossesToSave = new List<BossID>();
        foreach (KeyValuePair<BossID, BossInfo> kvp in allBossInfo)
        {
            if (kvp.Value != null)
            {
                if (kvp.Value.bossState == BossState.Defeated)
                {
                    defeatedBossesToSave.Add(kvp.Key);
                }
            }
        }
        saveDict.Add("defeatedBosses", defeatedBossesToSave);

        // Only the count goes into the primary save; the BossInfo objects themselves go out
        // through GetSecondarySaveDict.
        saveDict.Add("customBosses", allCustomInfo.Count);

        saveDict.Add("lastBossInfo", lastBossInfo);

        saveDict.Add("bossKills", bossKills);
        return saveDict;
    }

    public void LoadSaveDict(SaveDict saveDict)
    {
        defeatedBosses = saveDict.GetValueOrEmpty<List<BossID>>("defeatedBosses");
        // If the table already exists, defeat is applied here. Otherwise LoadBossInfo applies the
        // stored list when it builds the table.
        if (allBossInfo.Count != 0)
        {
            foreach (BossID bossID in defeatedBosses)
            {
                // An ID with no entry, such as one whose row failed to parse, is logged and
                // skipped.
                BossInfo bossInfo = GetBossInfo(bossID);
                if (bossInfo != null)
                {
                    bossInfo.SetBossStateDefeated();
                    Debug.Log("Boss " + bossID + " set to defeated from save.");
                }
                else
                {
                    Debug.Log("Boss " + bossID + " defeated, but info does nto exist!");
                }
            }
        }

        customBosses = saveDict.GetValueOrDefault<int>("customBosses", 0);

        lastBossInfo = saveDict.GetValueOrDefault<BossInfo>("lastBossInfo", null);

        // Placeholders are built only when the list is empty. For example, a count of 3 with an
        // empty list yields three default BossInfo entries. LoadSecondarySaveDict then replaces
        // the list wholesale if it has data.
        if (allCustomInfo.Count == 0 && customBosses > 0)
        {
            // Each placeholder is an instance of its own, so a customization set through one index
            // changes that boss alone.
            for (int iBoss = 0; iBoss < customBosses; ++iBoss)
            {
                // Uses the shorter constructor with no unlock or reward data; every placeholder
                // starts with the same default look and voice.
                BossInfo aInfo = new BossInfo(
                    BossID.Custom,
                    SkinID.White,
                    ClothingID.JoeOffice,
                    ShoeID.JoeOffice,
                    BeardID.JoeOffice,
                    EyeID.JoeOffice,
                    HairID.JoeOffice,
                    NoseID.None,
                    FaceBlemishID.None,
                    HatID.None,
                    GlassesID.None,
                    MouthID.JoeOffice,
                    BossVoiceID.Default);

                allCustomInfo.Add(aInfo);
            }
        }

        bossKills = saveDict.GetValueOrDefault<int>("bossKills", 0);
    }

    public SaveDict GetSecondarySaveDict()
    {
        SaveDict saveDict = new SaveDict();

        // The live list is passed as it stands, including any placeholders from LoadSaveDict.
        saveDict.Add("allCustomInfo", allCustomInfo);

        return saveDict;
    }

    public void LoadSecondarySaveDict(SaveDict saveDict)
    {
        List<BossInfo> CInfo = saveDict.GetValueOrEmpty<List<BossInfo>>("allCustomInfo");
        // An empty list leaves the current one in place, so placeholders built from the primary
        // count survive. A non-empty list replaces it outright, and its length is not checked
        // against customBosses.
        if (CInfo.Count > 0)
        {
            allCustomInfo = CInfo;
        }
    }

    private void LoadAllBossText()
    {
        // Lines are gathered into lists while the rows are read, then frozen into the arrays at
        // the end.
        Dictionary<BossTextID, List<string>> allBossTextTemp = new Dictionary<BossTextID, List<string>>();
        Dictionary<StageTextID, List<string>> allStageTextTemp = new Dictionary<StageTextID, List<string>>();
        Dictionary<WeaponID, List<string>> allWeaponTextTemp = new Dictionary<WeaponID, List<string>>();

        InfoDoc bossTextInfoDoc = InfoDocs.GetInfoDoc("BossText");
        // Every row needs a BossTextID and a TextEnglish cell; a row missing either is logged and
        // dropped. The English text is kept as the key that is localized when a line is handed
        // out.
        foreach (InfoDocRow infoDocRow in bossTextInfoDoc)
        {
            BossTextID bossTextID;
            if (!infoDocRow.TryGetCell("BossTextID", out bossTextID))
            {
                Debug.LogError("BossTextID parsing failed at " + infoDocRow.GetCell<string>("BossTextID"));
                continue;
            }

            string text;
            if (!infoDocRow.TryGetCell("TextEnglish", out text))
            {
                Debug.LogError("TextEnglish parsing failed at " + bossTextID.ToString());
                continue;
            }

            // Stage and Weapon rows use SecondaryKey to choose their sub-table. For example, a
            // Stage row whose SecondaryKey is Office lands in allStageText[Office].
            if (bossTextID == BossTextID.Stage)
            {
                StageTextID stageTextID;
                if (!infoDocRow.TryGetCell("SecondaryKey", out stageTextID))
                {
                    string str = " parse error";
                    // This second read only fetches the raw cell text for the error message.
                    infoDocRow.TryGetCell("SecondaryKey", out str);
                    Debug.LogError("StageTextID parsing failed at " + bossTextID.ToString() + " : " + str);
                    continue;
                }

                if (!allStageTextTemp.ContainsKey(stageTextID))
                {
                    allStageTextTemp.Add(stageTextID, new List<string>());
                }
                // Repeated keys append, so a key with several rows gets several lines to choose
                // from.
                allStageTextTemp[stageTextID].Add(text);
            }
            else if (bossTextID == BossTextID.Weapon)
            {
                WeaponID weaponID;
                if (!infoDocRow.TryGetCell("SecondaryKey", out weaponID))
                {
                    Debug.LogError("WeaponID parsing failed at " + bossTextID.ToString());
                    continue;
                }

                if (!allWeaponTextTemp.ContainsKey(weaponID))
                {
                    allWeaponTextTemp.Add(weaponID, new List<string>());
                }
                allWeaponTextTemp[weaponID].Add(text);
            }
            else
            {
                if (!allBossTextTemp.ContainsKey(bossTextID))
                {
                    allBossTextTemp.Add(bossTextID, new List<string>());
                }
                allBossTextTemp[bossTextID].Add(text);
            }
        }

        // A key exists only if at least one row added to it, so no stored array is empty. The
        // random index in the getters relies on this.
        foreach (KeyValuePair<BossTextID, List<string>> kvp in allBossTextTemp)
        {
            allBossText.Add(kvp.Key, kvp.Value.ToArray());
        }

        foreach (KeyValuePair<StageTextID, List<string>> kvp in allStageTextTemp)
        {
            allStageText.Add(kvp.Key, kvp.Value.ToArray());
        }

        foreach (KeyValuePair<WeaponID, List<string>> kvp in allWeaponTextTemp)
        {
            allWeaponText.Add(kvp.Key, kvp.Value.ToArray());
        }
    }

    /// <summary>
    /// Returns one line picked uniformly for the ID, localized. Stage, Weapon and any ID with no
    /// rows return an empty string with a warning, so callers must accept an empty result.
    /// </summary>
    public string GetRandomBossText(BossTextID bossTextID)
    {
        if (bossTextID == BossTextID.Stage)
        {
            Debug.LogWarning("Don't use  GetRandomBossText for Stage, use GetRandomBossStageText");
            return string.Empty;
        }
        if (bossTextID == BossTextID.Weapon)
        {
            Debug.LogWarning("Don't use  GetRandomBossText for Weapon, use GetRandomBossWeaponText");
            return string.Empty;
        }
        if (!allBossText.ContainsKey(bossTextID))
        {
            Debug.LogWarning("Key " + bossTextID + " not found in allBossText");
            return string.Empty;
        }
        string[] defaultChatterList = allBossText[bossTextID];
        // Unity's integer Random.Range leaves out the upper bound, so the index runs from 0 to
        // Length - 1.
        string mindTeaserString = defaultChatterList[Random.Range(0, defaultChatterList.Length)];
        return Singleton<LocalizationModel>.instance.GetLocalizedString(mindTeaserString);
    }

    /// <summary>
    /// Weapon counterpart of GetRandomBossText, with the same empty-string result for a weapon with
    /// no rows.
    /// </summary>
    public string GetRandomBossWeaponText(WeaponID weaponID)
    {
        if (!allWeaponText.ContainsKey(weaponID))
        {
            Debug.LogWarning("Key " + weaponID + " not found in allWeaponText");
            return string.Empty;
        }
        string[] defaultChatterList = allWeaponText[weaponID];
        string mindTeaserString = defaultChatterList[Random.Range(0, defaultChatterList.Length)];
        return Singleton<LocalizationModel>.instance.GetLocalizedString(mindTeaserString);
    }

    public string GetRandomBossStageText(StageID stageID)
    {
        int stageIDInt = (int)stageID;
        // StageID numbers above 30 are folded back by a single subtraction of 30, so 31 to 60
        // share text with 1 to 30. For example, 45 becomes 15, SuperHeroLab. Numbers above 60 are
        // not folded further.
        if (stageIDInt > 30)
        {
            stageIDInt -= 30;
        }
        StageTextID stageTextID = (StageTextID)stageIDInt;
        if (!allStageText.ContainsKey(stageTextID))
        {
            Debug.LogWarning("Key " + stageID + " not found in allStageText");
            return string.Empty;
        }
        string[] defaultChatterList = allStageText[stageTextID];
        string mindTeaserString = defaultChatterList[Random.Range(0, defaultChatterList.Length)];
        return Singleton<LocalizationModel>.instance.GetLocalizedString(mindTeaserString);
    }

    /// <summary>
    /// Builds one BossInfo per row of the BossInfo doc. Every column must parse: the first failure
    /// logs and skips the whole row, so that boss is absent and GetBossInfo returns null for it.
    /// </summary>
    private void LoadBossInfo()
    {
        // Starts from a fresh dictionary, replacing whatever the field held before.
        allBossInfo = new Dictionary<BossID, BossInfo>();
        InfoDoc bossInfoDoc = InfoDocs.GetInfoDoc("BossInfo");
        foreach (InfoDocRow infoDocRow in bossInfoDoc)
        {
            BossID bossID;
            if (!infoDocRow.TryGetCell("BossID", out bossID))
            {
                Debug.LogError("BossID parsing failed at " + infoDocRow.GetCell<string>("BossID"));
                continue;
            }

            SkinID skinID;
            if (!infoDocRow.TryGetCell("SkinID", out skinID))
            {
                Debug.LogError("SkinID parsing failed at " + bossID.ToString());
                Debug.LogError(infoDocRow.GetCell<string>("SkinID"));
                continue;
            }

            ClothingID clothingID;
            if (!infoDocRow.TryGetCell("ClothingID", out clothingID))
            {
                Debug.LogError("ClothingID parsing failed at " + bossID.ToString());
                continue;
            }

            ShoeID shoeID;
            if (!infoDocRow.TryGetCell("ShoeID", out shoeID))
            {
                Debug.LogError("ShoeID parsing failed at " + bossID.ToString());
                continue;
            }

            BeardID beardID;
            if (!infoDocRow.TryGetCell("BeardID", out beardID))
            {
                Debug.LogError("BeardID parsing failed at " + bossID.ToString());
                continue;
            }

            EyeID eyeID;
            if (!infoDocRow.TryGetCell("EyeID", out eyeID))
            {
                Debug.LogError("EyeID parsing failed at " + bossID.ToString());
                continue;
            }

            HairID hairID;
            if (!infoDocRow.TryGetCell("HairID", out hairID))
            {
                Debug.LogError("HairID parsing failed at " + bossID.ToString());
                continue;
            }

            NoseID noseID;
            if (!infoDocRow.TryGetCell("NoseID", out noseID))
            {
                Debug.LogError("NoseID parsing failed at " + bossID.ToString());
                continue;
            }

            FaceBlemishID faceBlemishID;
            if (!infoDocRow.TryGetCell("FaceBlemishID", out faceBlemishID))
            {
                Debug.LogError("faceBlemishID parsing failed at " + bossID.ToString());
                continue;
            }

            HatID hatID;
            if (!infoDocRow.TryGetCell("HatID", out hatID))
            {
                Debug.LogError("HatID parsing failed at " + bossID.ToString());
                continue;
            }

            GlassesID glassesID;
            if (!infoDocRow.TryGetCell("GlassesID", out glassesID))
            {
                Debug.LogError("GlassesID parsing failed at " + bossID.ToString());
                continue;
            }

            MouthID mouthID;
            if (!infoDocRow.TryGetCell("MouthID", out mouthID))
            {
                Debug.LogError("MouthID parsing failed at " + bossID.ToString());
                continue;
            }

            BossVoiceID bossVoiceID;
            if (!infoDocRow.TryGetCell("BossVoiceID", out bossVoiceID))
            {
                Debug.LogError("BossVoiceID parsing failed at " + bossID.ToString());
                continue;
            }

            BossUnlockRequirement bossUnlockRequirement;
            if (!infoDocRow.TryGetCell<BossUnlockRequirement>("BossUnlockRequirement", out bossUnlockRequirement))
            {
                Debug.LogError("BossUnlockRequirement parsing failed at " + bossID.ToString());
                continue;
            }

            string unlockID;
            if (!infoDocRow.TryGetCell("UnlockID", out unlockID))
            {
                Debug.LogError("UnlockID parsing failed at " + bossID.ToString());
                continue;
            }

            int unlockCount;
            if (!infoDocRow.TryGetCell("UnlockCount", out unlockCount))
            {
                Debug.LogError("UnlockCount parsing failed at " + bossID.ToString());
                continue;
            }

            // Each of the three reward slots needs a reward type, a WeaponPartID and a count
            // before the row is accepted.
            BossRewardType rewardType1;
            if (!infoDocRow.TryGetCell("RewardType1", out rewardType1))
            {
                Debug.LogError("rewardType1 parsing failed at " + bossID.ToString());
                continue;
            }
            WeaponPartID rewardID1;
            if (!infoDocRow.TryGetCell("RewardID1", out rewardID1))
            {
                Debug.LogError("RewardID1 parsing failed at " + bossID.ToString());
                continue;
            }
            int rewardCount1;
            if (!infoDocRow.TryGetCell("RewardCount1", out rewardCount1))
            {
                Debug.LogError("RewardCount1 parsing failed at " + bossID.ToString());
                continue;
            }
            BossRewardType rewardType2;
            if (!infoDocRow.TryGetCell("RewardType2", out rewardType2))
            {
                Debug.LogError("rewardType2 parsing failed at " + bossID.ToString());
                continue;
            }
            WeaponPartID rewardID2;
            if (!infoDocRow.TryGetCell("RewardID2", out rewardID2))
            {
                Debug.LogError("RewardID2 parsing failed at " + bossID.ToString());
                continue;
            }
            int rewardCount2;
            if (!infoDocRow.TryGetCell("RewardCount2", out rewardCount2))
            {
                Debug.LogError("RewardCount2 parsing failed at " + bossID.ToString());
                continue;
            }
            BossRewardType rewardType3;
            if (!infoDocRow.TryGetCell("RewardType3", out rewardType3))
            {
                Debug.LogError("rewardType3 parsing failed at " + bossID.ToString());
                continue;
            }
            WeaponPartID rewardID3;
            if (!infoDocRow.TryGetCell("RewardID3", out rewardID3))
            {
                Debug.LogError("RewardID3 parsing failed at " + bossID.ToString());
                continue;
            }
            int rewardCount3;
            if (!infoDocRow.TryGetCell("RewardCount3", out rewardCount3))
            {
                Debug.LogError("RewardCount3 parsing failed at " + bossID.ToString());
                continue;
            }

            BossInfo bossInfo = new BossInfo(
                bossID,
                skinID,
                clothingID,
                shoeID,
                beardID,
                eyeID,
                hairID,
                noseID,
                faceBlemishID,
                hatID,
                glassesID,
                mouthID,
                bossVoiceID,
                bossUnlockRequirement,
                unlockID,
                unlockCount,
                rewardType1,
                rewardID1,
                rewardCount1,
                rewardType2,
                rewardID2,
                rewardCount2,
                rewardType3,
                rewardID3,
                rewardCount3);

            // Dictionary.Add throws ArgumentException if two rows share a BossID.
            allBossInfo.Add(bossID, bossInfo);
        }
        // Covers a save that was loaded before this table existed, since LoadSaveDict skips its
        // own pass when the table is empty.
        if (defeatedBosses.Count > 0)
        {
            foreach (BossID bossID in defeatedBosses)
            {
                BossInfo bossInfo = GetBossInfo(bossID);
                if (bossInfo != null)
                {
                    bossInfo.SetBossStateDefeated();
                }
            }
        }
    }

    /// <summary>
    /// Marks the boss defeated if it has an entry; the kill counter rises either way.
    /// </summary>
    public void RecordBossDefeat(BossID bossID)
    {
        BossInfo bossInfo = GetBossInfo(bossID);
        if (bossInfo != null)
        {
            bossInfo.SetBossStateDefeated();
        }

        ++bossKills;
    }

    /// <summary>
    /// Unknown IDs report Unlocked instead of null or an error.
    /// </summary>
    public BossState GetBossState(BossID bossID)
    {
        BossInfo bossInfo = GetBossInfo(bossID);
        if (bossInfo != null)
        {
            return bossInfo.bossState;
        }

        return BossState.Unlocked;
    }

    /// <summary>
    /// Returns null for any ID that was not loaded from the BossInfo doc.
    /// </summary>
    public BossInfo GetBossInfo(BossID bossID)
    {
        if (!allBossInfo.ContainsKey(bossID))
        {
            return null;
        }

        return allBossInfo[bossID];
    }

    public int GetCustomBossCount()
    {
        return allCustomInfo.Count;
    }

    /// <summary>
    /// Returns the live list itself, so changes a caller makes appear in the next secondary save.
    /// </summary>
    public List<BossInfo> GetCustomBosses()
    {
        return allCustomInfo;
    }

    /// <summary>
    /// An index at or past Count returns null.
    /// </summary>
    public BossInfo GetCustomBoss(int iIndex)
    {
        if (allCustomInfo.Count > iIndex)
        {
            return allCustomInfo[iIndex];
        }

        return null;
    }

    /// <summary>
    /// Replaces an existing slot only; an out-of-range index logs and adds nothing, so
    /// AddCustomBoss is the way to grow the list. None of these setters writes a save file.
    /// </summary>
    public void SetCustomInfo(int iIndex, BossInfo iBoss)
    {
        if (allCustomInfo.Count > iIndex)
        {
            allCustomInfo[iIndex] = iBoss;
        }
        else
        {
            Debug.LogError("Can't set What is not there");
        }
    }

    /// <summary>
    /// Changes the stored BossInfo in place through its SetCustomization.
    /// </summary>
    public void SetCustomInfosCustomization(int iIndex, BossCustomizationCategory iCategory, int iCustomization)
    {
        if (allCustomInfo.Count > iIndex)
        {
            allCustomInfo[iIndex].SetCustomization(iCategory, iCustomization);
        }
        else
        {
            Debug.LogError("Can't set What is not there");
        }
    }

    public void SetCustomVoice(int iIndex, int iVoice)
    {
        if (allCustomInfo.Count > iIndex)
        {
            allCustomInfo[iIndex].SetVoice(iVoice);
        }
        else
        {
            Debug.LogError("Can't set What is not there");
        }
    }

    public void SetCustomName(int iIndex, string iName)
    {
        if (allCustomInfo.Count > iIndex)
        {
            allCustomInfo[iIndex].SetName(iName);
        }
        else
        {
            Debug.LogError("Can't set What is not there");
        }
    }

    /// <summary>
    /// Appending also writes the secondary save file at once, so a new custom boss is stored
    /// immediately. Edits made through the Set... methods are not written here.
    /// </summary>
    public void AddCustomBoss(BossInfo iInfo)
    {
        allCustomInfo.Add(iInfo);
        Singleton<SaveModel>.instance.WriteSecondarySaveFile();
    }
}
