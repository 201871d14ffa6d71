/*
 * Declares the game's named constants as enums, plus LevelInfo, a struct of three ints. Enums
 * without explicit values number their members from 0 in declaration order, so inserting or
 * reordering a member shifts every later value and changes what any stored integer means. The
 * customization ID enums pin their values explicitly, several with skipped ranges, which keeps
 * each number fixed as members are added. For every enum here, 0 is also the value of an unset
 * field and of default(T).
 */
using System;

public enum AlertPanelSize
{
	Normal
}

/// <summary>
/// None is pinned at 0, so a zeroed field or default(BeardID) reads as None rather than JoeOffice.
/// </summary>
public enum BeardID
{
	None = 0,
	JoeOffice = 1
}

/// <summary>
/// Red, Green and Censored are 0, 1 and 2; an unset BloodID field therefore reads as Red.
/// </summary>
public enum BloodID
{
	Red,
	Green,
	Censored
}

/// <summary>
/// Values run 0 (Skin) to 10 (Mouth) in declaration order; inserting a category shifts every later
/// one.
/// </summary>
public enum BossCustomizationCategory
{
	Skin,
	Clothing,
	Shoe,
	Beard,
	Eye,
	Hair,
	Nose,
	FaceBlemish,
	Hat,
	Glasses,
	Mouth
}

/// <summary>
/// JoeOffice is 0 and Custom is 4, so an unset BossID reads as JoeOffice, not Custom.
/// </summary>
public enum BossID
{
	JoeOffice,
	JackStuckUp,
	HeatherGossip,
	SamFreaky,
	Custom
}

public enum BossRewardType
{
	None,
	WeaponPart,
	Gold,
	Diamond
}

/// <summary>
/// Locked, Unlocked and Defeated are 0, 1 and 2; a BossState field that is never assigned reads as
/// Locked.
/// </summary>
public enum BossState
{
	Locked,
	Unlocked,
	Defeated
}

public enum BossTextID
{
	Greeting,
	Hurt,
	Idle,
	Stage,
	Weapon
}

/// <summary>
/// None: always unlocked; BossDefeated: once the boss named by UnlockID is defeated; BossKills: once
/// UnlockCount bosses have been killed.
/// </summary>
public enum BossUnlockRequirement
{
	None,
	BossDefeated,
	BossKills
}

public enum BossVoiceID
{
	Default,
	Deep,
	High
}

/// <summary>
/// Explicit values jump from 1 to 7 with 2 to 6 unused; (ClothingID)3 still compiles but names no
/// member, so Enum.IsDefined returns false and ToString yields "3".
/// </summary>
public enum ClothingID
{
	None = 0,
	JoeOffice = 1,
	JackStuckUp = 7,
	HeatherGossip = 8
}

/// <summary>
/// After JoeOffice at 1 the values resume at 6, leaving 2 to 5 unnamed; a new member needs an
/// unused explicit number, since a duplicate value makes two names compare equal.
/// </summary>
public enum EyeID
{
	None = 0,
	JoeOffice = 1,
	IanHeroSteve = 6,
	JackStuckUp = 7,
	HeatherGossip = 8,
	SamFreaky = 9,
	DaveLegal = 10,
	RosenbergVP = 11,
	LennieSecurity = 12,
	JasonGameshop = 13,
	DanielRatty = 14,
	CarloPunk = 15,
	RoseGamer = 16,
	JustinLil = 17,
	AmberBossy = 18,
	DickLaughing = 19,
	AlisonChatty = 20,
	DmitryLoud = 21,
	IanUsher = 22,
	SatoRanger = 23,
	EllaTourGuide = 24,
	BorisSurvivor = 25,
	RobBear = 26,
	ShaneHunter = 27,
	AlwinTribesman = 28,
	GitaShaman = 29,
	EastAstronaut = 30,
	RayAnnoying = 31,
	AmySales = 32,
	ZombieWalking = 33,
	MarlaWitch = 34,
	JoeVasper = 35,
	DrakulSkeleton = 36,
	RoseNurse = 37,
	KatieReporter = 38,
	HarryElf = 39,
	MiriamMean = 40,
	ZombieGollum = 41,
	TrishaParrot = 42,
	SarahDancing = 43,
	ChrisRichDude = 44,
	AlienMrGreen = 45,
	MarkOldman = 46,
	JoOffice = 47,
	JoeDevil = 48,
	DmitrySpawn = 49,
	JoeDefective = 50,
	DipaMonster = 51
}

/// <summary>
/// Values 0 to 4 are pinned explicitly, so reordering these lines keeps each member's number.
/// </summary>
public enum FaceBlemishID
{
	None = 0,
	Scar = 1,
	DmitryLoud = 2,
	CarloPunk = 3,
	CarloBully = 4
}

public enum FairyType
{
	Normal
}

public enum FairyBonusID
{
	Coins,
	Diamonds,
	Hearts,
	IncreaseDamage,
	DecreaseCooldown,
	IncreaseDamageCategory,
	DecreaseReviveTime,
	DiamondsPlus,
	CoinBossHit,
	PirateShip
}

/// <summary>
/// Stage N feature k has the value 5 × (N − 1) + k, with None at 0; for example Stage3F2 is 5 × 2 +
/// 2 = 12, and the last member, Stage30F5, is 150. Inserting a member shifts every later value and
/// breaks this formula.
/// </summary>
public enum FeatureID
{
	None,
	Stage1F1,
	Stage1F2,
	Stage1F3,
	Stage1F4,
	Stage1F5,
	Stage2F1,
	Stage2F2,
	Stage2F3,
	Stage2F4,
	Stage2F5,
	Stage3F1,
	Stage3F2,
	Stage3F3,
	Stage3F4,
	Stage3F5,
	Stage4F1,
	Stage4F2,
	Stage4F3,
	Stage4F4,
	Stage4F5,
	Stage5F1,
	Stage5F2,
	Stage5F3,
	Stage5F4,
	Stage5F5,
	Stage6F1,
	Stage6F2,
	Stage6F3,
	Stage6F4,
	Stage6F5,
	Stage7F1,
	Stage7F2,
	Stage7F3,
	Stage7F4,
	Stage7F5,
	Stage8F1,
	Stage8F2,
	Stage8F3,
	Stage8F4,
	Stage8F5,
	Stage9F1,
	Stage9F2,
	Stage9F3,
	Stage9F4,
	Stage9F5,
	Stage10F1,
	Stage10F2,
	Stage10F3,
	Stage10F4,
	Stage10F5,
	Stage11F1,
	Stage11F2,
	Stage11F3,
	Stage11F4,
	Stage11F5,
	Stage12F1,
	Stage12F2,
	Stage12F3,
	Stage12F4,
	Stage12F5,
	Stage13F1,
	Stage13F2,
	Stage13F3,
	Stage13F4,
	Stage13F5,
	Stage14F1,
	Stage14F2,
	Stage14F3,
	Stage14F4,
	Stage14F5,
	Stage15F1,
	Stage15F2,
	Stage15F3,
	Stage15F4,
	Stage15F5,
	Stage16F1,
	Stage16F2,
	Stage16F3,
	Stage16F4,
	Stage16F5,
	Stage17F1,
	Stage17F2,
	Stage17F3,
	Stage17F4,
	Stage17F5,
	Stage18F1,
	Stage18F2,
	Stage18F3,
	Stage18F4,
	Stage18F5,
	Stage19F1,
	Stage19F2,
	Stage19F3,
	Stage19F4,
	Stage19F5,
	Stage20F1,
	Stage20F2,
	Stage20F3,
	Stage20F4,
	Stage20F5,
	Stage21F1,
	Stage21F2,
	Stage21F3,
	Stage21F4,
	Stage21F5,
	Stage22F1,
	Stage22F2,
	Stage22F3,
	Stage22F4,
	Stage22F5,
	Stage23F1,
	Stage23F2,
	Stage23F3,
	Stage23F4,
	Stage23F5,
	Stage24F1,
	Stage24F2,
	Stage24F3,
	Stage24F4,
	Stage24F5,
	Stage25F1,
	Stage25F2,
	Stage25F3,
	Stage25F4,
	Stage25F5,
	Stage26F1,
	Stage26F2,
	Stage26F3,
	Stage26F4,
	Stage26F5,
	Stage27F1,
	Stage27F2,
	Stage27F3,
	Stage27F4,
	Stage27F5,
	Stage28F1,
	Stage28F2,
	Stage28F3,
	Stage28F4,
	Stage28F5,
	Stage29F1,
	Stage29F2,
	Stage29F3,
	Stage29F4,
	Stage29F5,
	Stage30F1,
	Stage30F2,
	Stage30F3,
	Stage30F4,
	Stage30F5
}

/// <summary>
/// Test is 0, so an unset FinisherActionType reads as Test; Void is 4.
/// </summary>
public enum FinisherActionType
{
	Test,
	Tap,
	MultiTap,
	Swipe,
	Void
}

/// <summary>
/// Scene01 to Scene10 are 1 to 10 and Wait01 to Wait10 are 11 to 20, so each WaitNN equals SceneNN
/// + 10 (Wait04 = 4 + 10 = 14); Mash is 21 and None is 0.
/// </summary>
public enum FinisherAnimations
{
	None,
	Scene01,
	Scene02,
	Scene03,
	Scene04,
	Scene05,
	Scene06,
	Scene07,
	Scene08,
	Scene09,
	Scene10,
	Wait01,
	Wait02,
	Wait03,
	Wait04,
	Wait05,
	Wait06,
	Wait07,
	Wait08,
	Wait09,
	Wait10,
	Mash
}

/// <summary>
/// Both input groups list Init, Fail, Win in that order, so each Tap_ value is its Swipe_
/// counterpart plus 3: Swipe_Win is 3 and Tap_Win is 6. MultiTap is 7.
/// </summary>
public enum FinisherInputAnimations
{
	None,
	Swipe_Init,
	Swipe_Fail,
	Swipe_Win,
	Tap_Init,
	Tap_Fail,
	Tap_Win,
	MultiTap
}

public enum FriendNotificationType
{
	GameInvite,
	FriendInvite,
	FriendMessage
}

public enum FriendStatus
{
	None,
	Online,
	Offline,
	InParty,
	PendingWaiting,
	PendingRecieved
}

public enum FundingPanelType
{
	Weapon,
	Upgrade,
	Customization,
	Heart,
	Paint
}

/// <summary>
/// InGame is 0, so an unset GameState reads as InGame, not NewGame.
/// </summary>
public enum GameState
{
	InGame,
	Map,
	NewGame
}

public enum GhostPaintingAnimations
{
	GhostEnter,
	GhostLoop,
	GhostExit
}

/// <summary>
/// Values jump from None at 0 to 7, leaving 1 to 6 unnamed; each later member carries its own
/// explicit number.
/// </summary>
public enum GlassesID
{
	None = 0,
	SamFreaky = 7,
	RoseGamer = 8,
	JustinLil = 9,
	EastMonkey = 10,
	IanScientist = 11,
	JoeGrandpa = 12,
	RoseNurse = 13,
	KatieReporter = 14,
	HarryElf = 15,
	JackWizard = 16,
	JustinMonster = 17,
	SamNerd = 18,
	AmyBelly = 19,
	CarloChef = 20,
	LennieScubaHunter = 21,
	RoseMermaid = 22,
	EastAstronaut = 23,
	LennieDrFreeze = 24,
	AlisonSuperRatGirl = 25,
	GitaPoison = 26,
	JasonDj = 27,
	BorisSecurity = 28,
	ChrisRichDude = 29,
	HarryDealer = 30,
	AlwinPitBoss = 31,
	GitaR1D1 = 32,
	AmyIceCream = 33,
	AmberBestMom = 34,
	Amber8bit = 35,
	RosenbergDrEvil = 36,
	DickHeroSpeed = 37,
	CarloHacker = 38,
	KatieConsulting = 39,
	JoeRobo = 40,
	RoseDentist = 41,
	DmitryOrthodontist = 42,
	HarrySilly = 43,
	JackPigeon = 44,
	HarrySalesman = 45,
	JasonCloud = 46,
	RoseGoddess = 47,
	TrishaEating = 48,
	JoeMech = 49,
	JustinIceMonster = 50
}

/// <summary>
/// JoeOffice is 1 and the next value is 6, so 2 to 5 name no member.
/// </summary>
public enum HairID
{
	None = 0,
	JoeOffice = 1,
	DmitrySpawn = 6,
	JackStuckUp = 7,
	HeatherGossip = 8,
	SamFreaky = 9,
	DaveLegal = 10,
	RosenbergVP = 11,
	LennieSecurity = 12,
	JasonGameshop = 13,
	DanielRatty = 14,
	CarloPunk = 15,
	RoseGamer = 16,
	JustinLil = 17,
	AmberBossy = 18,
	DickLaughing = 19,
	AlisonChatty = 20,
	IanUsher = 21,
	SatoRanger = 22,
	EllaTourGuide = 23,
	BorisSurvivor = 24,
	RobBear = 25,
	ShaneHunter = 26,
	AlwinTribesman = 27,
	GitaShaman = 28,
	EastMonkey = 29,
	RichDmitry = 30,
	RayAnnoying = 31,
	AmySales = 32,
	BorisMacho = 33,
	MarlaWitch = 34,
	CarloVamp = 35,
	KatieReporter = 36,
	HarryElf = 37,
	KatieTelsa = 38,
	JoeTimo = 39,
	MiriamMean = 40,
	ZombieGollum = 41,
	DaveDeadGuy = 42,
	RoseMermaid = 43,
	AlwinMerman = 44,
	TrishaParrot = 45,
	ShaneSuperman = 46,
	JustinAtom = 47,
	SarahDancing = 48,
	SatoCardshark = 49,
	IanHeroSteve = 50,
	DickHero = 51,
	Amber8bit = 52,
	JustinNerd = 53,
	MarkOldman = 54,
	ChrisFreeman = 55,
	HarrySalesman = 56,
	DmitryRudolph = 57,
	JoeZeus = 58,
	RoseGoddess = 59,
	JoeDefective = 60,
	JoeRobotic = 61,
	JustinSteven = 62,
	AmyOffice = 63,
	JoeMother = 64,
	JoeBossy = 65,
	JoeGrandpa = 66,
	JoeSpirit = 67,
	DmitryLoud = 68,
	ChrisBoss = 69
}

/// <summary>
/// Values skip 1 to 6 after None and also 39 between JustinMonster (38) and DmitryBadMinion (40);
/// casting any of these numbers gives an unnamed HatID.
/// </summary>
public enum HatID
{
	None = 0,
	CrownJoe = 7,
	JoeMontana = 8,
	JackSpoiler = 9,
	EllaTourGuide = 10,
	RobBear = 11,
	ShaneHunter = 12,
	RosenbergBird = 13,
	GitaShaman = 14,
	DanielPygmy = 15,
	EastMonkey = 16,
	DaveProducer = 17,
	DickDino = 18,
	DmitrySpawn = 19,
	IanDr = 20,
	LennieGraveRobber = 21,
	ZombieWalking = 22,
	JoeVasper = 23,
	DrakulSkeleton = 24,
	RobDigger = 25,
	AlwinExecutioner = 26,
	JustinPumpkin = 27,
	MarlaMistress = 28,
	RoseNurse = 29,
	JustinJigsaw = 30,
	MarlaGoth = 31,
	SamGhostbuster = 32,
	KatieReporter = 33,
	SatoHaunted = 34,
	HarryElf = 35,
	BorisDwarf = 36,
	JackWizard = 37,
	JustinMonster = 38,
	DmitryBadMinion = 40,
	DanielGoodMinion = 41,
	DmitryDragon = 42,
	IanLava = 43,
	DickPrince = 44,
	JoeHula = 45,
	AmyBelly = 46,
	JackAquaman = 47,
	CarloChef = 48,
	DaveDeadGuy = 49,
	RosenbergJaws = 50,
	SatoNavy = 51,
	TrishaParrot = 52,
	DickFatman = 53,
	LennieDrFreeze = 54,
	AlisonSuperRatGirl = 55,
	GitaPoison = 56,
	DipaNeon = 57,
	MiriamGrandma = 58,
	ChrisRichDude = 59,
	KatieBunny = 60,
	HarryDealer = 61,
	EllaVamp = 62,
	JackFarmer = 63,
	RayAndroid = 64,
	GitaR1D1 = 65,
	AlienBlob = 66,
	IanUsher = 67,
	JustinDiamond = 68,
	AlienEnderman = 69,
	ZombieHero = 70,
	DrakulMonster = 71,
	SamMascot = 72,
	CarloBully = 73,
	ShaneAttendant = 74,
	DanielHarassing = 75,
	AmyIceCream = 76,
	DaveRacer = 77,
	RosenbergDrEvil = 78,
	JoeSuper = 79,
	SatoLouis = 80,
	DickHeroSpeed = 81,
	JustinNerd = 82,
	CarloHacker = 83,
	KatieConsulting = 84,
	DaveRepair = 85,
	JoeRobo = 86,
	SatoCavity = 87,
	GitaHygenist = 88,
	HarrySilly = 89,
	AlwinBugman = 90,
	MiriamFlowerGirl = 91,
	DipaBumblebee = 92,
	HeatherDog = 93,
	JackPigeon = 94,
	DaveTourist = 95,
	TrishaTeacher = 96,
	AmyFish = 97,
	DanielChoirboy = 98,
	JoeZeus = 99,
	KatieAngel = 100,
	JasonCloud = 101,
	JoeDevil = 102,
	JasonReaper = 103,
	SamAmish = 104,
	MarlaJudge = 105,
	JoeRobotic = 106,
	JoeGrapefruit = 107,
	JoeSleepy = 108,
	JoeBurping = 109,
	JoeRulebook = 110,
	ChrisBoss = 111,
	MarkGameStudio = 112,
	AmyOffice = 113,
	JoeMech = 114,
	JoeMother = 115,
	JoeBossy = 116,
	EllaLadyJosephine = 117,
	DmitryRich = 118,
	JoeTimo = 119,
	JustinIceMonster = 120
}

/// <summary>
/// diamonds1 to diamonds6 are 0 to 5 and special1 is 6; the trailing comma after special1 is legal
/// C# and adds no member.
/// </summary>
public enum IAPItem
{
	diamonds1,
	diamonds2,
	diamonds3,
	diamonds4,
	diamonds5,
	diamonds6,
	special1,
}

public enum IntroAnimations
{
	Scene01,
	Scene02,
	Scene03
}

public enum LWFAnimationClipType
{
	PlayOnce,
	Loop,
	Stop,
	DelayStart
}

/// <summary>
/// The fifteen languages are numbered 0 (English) to 14 (Turkish), so an unset Language reads as
/// English.
/// </summary>
public enum Language
{
	English,
	ChineseTrad,
	ChineseSimp,
	Japanese,
	Korean,
	Danish,
	Dutch,
	French,
	German,
	Italian,
	Norwegian,
	Russian,
	Spanish,
	Swedish,
	Turkish
}

public enum LeaveReason
{
	None,
	IAP,
	Video,
	Pause
}

/// <summary>
/// As a struct, LevelInfo is copied on assignment, and default(LevelInfo) has xp, diamondReward and
/// heartReward all 0.
/// </summary>
public struct LevelInfo
{
	public int xp;
	public int diamondReward;
	public int heartReward;
}

public enum LoginPanelMode
{
	CreateAccount,
	EditAccount,
	Login,
	AccountRecovery,
	UnlinkFacebook
}

/// <summary>
/// Test is pinned at -1, which makes None 0, Map1 to Map10 1 to 10, and MapMirror1 to MapMirror10
/// 11 to 20; so MapMirrorN is MapN + 10, for example MapMirror3 = 3 + 10 = 13, an offset unlike
/// StageID's 30.
/// </summary>
public enum MapID
{
	Test = -1,
	None,
	Map1,
	Map2,
	Map3,
	Map4,
	Map5,
	Map6,
	Map7,
	Map8,
	Map9,
	Map10,
	MapMirror1,
	MapMirror2,
	MapMirror3,
	MapMirror4,
	MapMirror5,
	MapMirror6,
	MapMirror7,
	MapMirror8,
	MapMirror9,
	MapMirror10
}

/// <summary>
/// Idle and hit members alternate after None, so IdleN is 2N − 1 and HitN is 2N: Idle3 is 5 and
/// Hit3 is 6.
/// </summary>
public enum MonsterAnimations
{
	None,
	Idle1,
	Hit1,
	Idle2,
	Hit2,
	Idle3,
	Hit3,
	Idle4,
	Hit4,
	Idle5,
	Hit5
}

/// <summary>
/// JoeOffice is 1 and the values resume at 6 with MarlaJudge, leaving 2 to 5 unnamed.
/// </summary>
public enum MouthID
{
	None = 0,
	JoeOffice = 1,
	MarlaJudge = 6,
	JackStuckUp = 7,
	HeatherGossip = 8,
	SamFreaky = 9,
	DaveLegal = 10,
	RosenbergVP = 11,
	LennieSecurity = 12,
	JasonGameshop = 13,
	DanielRatty = 14,
	CarloPunk = 15,
	RoseGamer = 16,
	JustinLil = 17,
	AmberBossy = 18,
	DickLaughing = 19,
	AlisonChatty = 20,
	IanUsher = 21,
	EllaTourGuide = 22,
	BorisSurvivor = 23,
	RobBear = 24,
	ShaneHunter = 25,
	AlwinTribesman = 26,
	GitaShaman = 27,
	EastAstronaut = 28,
	RayAnnoying = 29,
	AmySales = 30,
	ZombieWalking = 31,
	MarlaWitch = 32,
	DrakulSkeleton = 33,
	EllaVamp = 34,
	KatieReporter = 35,
	HarryElf = 36,
	MiriamMean = 37,
	DipaMonster = 38,
	TrishaParrot = 39,
	SarahDancing = 40,
	ChrisRichDude = 41,
	AlienBlob = 42
}

/// <summary>
/// Values follow declaration order from None at 0; AssembleWeapon0 is 16, so AssembleWeaponN is 16
/// + N (AssembleWeapon2 = 18), and NotificationWeaponAssembled, last, is 38. Adding members after
/// it keeps all existing values.
/// </summary>
public enum NarratorMessageID
{
	None,
	TextMessage,
	NotificationWeaponCollected,
	NotificationWeaponCollected1,
	NotificationWeaponCollected2,
	IntroSequence1,
	IntroSequence2,
	IntroSequence3,
	IntroSequence4,
	IntroSequence5,
	IntroRevive,
	NewStageSequence1,
	NewStageSequence2,
	NewStageSequence3,
	NewStageSequence4,
	PartsPickUp,
	AssembleWeapon0,
	AssembleWeapon1,
	AssembleWeapon2,
	AssembleWeapon3,
	IntroEggs,
	IntroGuns,
	IntroPlates,
	IntroGrenade,
	IntroSilverBlade,
	IntroExactoKnife,
	IntroAimWeapon,
	IntroFPSWeapon,
	IntroSlashWeapon,
	IntroMeleeWeapon,
	IntroTapToCreate,
	IntroCannon,
	IntroTapAndHold,
	IntroFPSMelee,
	FinisherFirstTime,
	BirdGameIntro,
	FavMenuIntro,
	ResetButtonIntro,
	NotificationWeaponAssembled
}

public enum NarratorMessageType
{
	Tutorial,
	Hint,
	Notification
}

/// <summary>
/// Explicit values skip 1 to 5 after None and 25 between EastAstronaut (24) and ZombieWalking (26).
/// </summary>
public enum NoseID
{
	None = 0,
	SarahDancing = 6,
	JackStuckUp = 7,
	HeatherGossip = 8,
	SamFreaky = 9,
	RobDigger = 10,
	RosenbergVP = 11,
	LennieSecurity = 12,
	JasonGameshop = 13,
	DanielRatty = 14,
	RoseGamer = 15,
	DickLaughing = 16,
	AlisonChatty = 17,
	DmitryLoud = 18,
	IanUsher = 19,
	BorisSurvivor = 20,
	RobBear = 21,
	ShaneHunter = 22,
	AlwinTribesman = 23,
	EastAstronaut = 24,
	ZombieWalking = 26,
	WitchMarla = 27,
	AlwinTriesman = 28,
	MarlaWitch = 29,
	HarryElf = 30,
	DanielSnowman = 31,
	MiriamMean = 32,
	GitaShaman = 33,
	DancingSarah = 34,
	ChrisRichDude = 35,
	RayAnnoying = 36,
	MarkOldman = 37,
	TrishaParrot = 38
}

public enum NotificationType
{
	Normal,
	Alert,
	Error,
	Friends
}

public enum PurchaseType
{
	None
}

public enum ShoeID
{
	None = 0,
	JoeOffice = 1
}

public enum SkinID
{
	White,
	Dark
}

/// <summary>
/// Stage N has the value N; a mirror stage is its stage plus 30.
/// </summary>
public enum StageID
{
	None = 0,
	Office = 1,
	GameShop = 2,
	Theatre = 3,
	/// <summary>
	/// OfficeMirror = 1 + 30 = 31, and subtracting 30 from any mirror value here gives its base
	/// stage.
	/// </summary>
	OfficeMirror = 31,
	GameShopMirror = 32,
	TheatreMirror = 33
}

public enum TouchType
{
	Began,
	Moved,
	Ended
}

public enum WeaponID
{
	None,
	Pistol,
	Eggs,
	PortalGun
}

/// <summary>
/// Locked, Assembled and Upgraded are 0, 1 and 2 in that order, so a numeric comparison such as
/// level &gt;= WeaponLevel.Assembled holds for Assembled and Upgraded; reordering would change such
/// results.
/// </summary>
public enum WeaponLevel
{
	Locked,
	Assembled,
	Upgraded
}

public enum WeaponPartID
{
	None,
	PistolBarrel,
	PistolGrip,
	PortalCore
}
