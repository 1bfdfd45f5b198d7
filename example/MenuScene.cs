// The main menu scene, built from the game's classes as the engine's scene file would hold it.
//
// Objects a user addresses with commands (call/click/drop/show take object names; the first
// word of a line is a screen, the rest are object names):
//   Menu            DefaultMenuFunctions + DataSaver + MaterialManager: StartItemBuyProcess <item>,
//                   ChangeAmount true|false, BuyProcess, DoConversion, ChangeNameClicked,
//                   ChangeNameConfirmed, ChangePicture <n>, AchievementDataUpdate <n>,
//                   CollectAchievement, SfxData true|false, AfterFightRewards, StartLevelRewards,
//                   StartChallangesRewards, StartStamp, UpdateItemsData, EnergyRemoval <fighter>,
//                   FightersCallLastChild, UpdateOneChar <fighter>, StartUnlockingNewChars,
//                   LoadMyScene, RateGame, SetGameMode <0-2>
//   Coins, Diamonds, PlayerName, PlayerLevel, PlayerExp, PlayerExpBar, PlayerImage   top bar
//   MenuScreens     AnimatorControl of the screens (CallAnimationBool <name>, GoBackButton)
//   ModeButtons     AnimatorControl of the mode buttons
//   Shop            purchase window (ShopItemName, ShopItemCost, ShopItemAmount, BuyButton,
//                   PlusButton, MinusButton, GoldConversionWindow with ConvertButton), inventory texts
//   NMessageWindow, Message                        messages to the player (titles and details)
//   Profile         ChangeNameInput, ChangeNameCost, ProfilePicture0..14, MusicSlider, SoundsSlider
//   Achievements    AchievementTitle, AchievementDetails, AchievementReward, AchievCollect
//   RewardsWindow   RewardsTitle, Reward0..4 (each StartCollect), CollectButton
//   TimeReward      three-hour coin bonus (StartStamp, CollectReward), TimeRewardButton
//   EnergyTimer     fighter energy timer (StartStamp <fighter>), EnergyClock, EnergyBar
//   Fighters        FighterList (cards FighterCard0..27, each Select; card i shows fighter i
//                   until UpdateOneChar reuses the first locked card), FighterDetails, ModelHolder,
//                   FighterLevels (LevelSystemChars: AddExp <exp> <fighter>)
//   ChooseTeam      shown while MenuScreens' ChoseTeam is on (MenuScreens CallAnimationBool ChoseTeam);
//                   TeamSlots (SlotsUnlocker: CheckForChilds, SetTeam; open slots are renamed
//                   "Slot" by the game), OwnedChars (entries named by fighter number "0", "1", ...;
//                   Reset), DoneButton, StoryMap0..2
//   Challenges      ChallengeList (ChallangesScript: ActivateItem <0-3>, GoBack), its entries
//                   ChallengeEntry1..4 (click: picks challenge 0..3 and opens its ladder),
//                   Challenge0..3 (ChallangeData: UpdateFightData, SendRewardsData),
//                   Challenge0Play..Challenge3Play, ChallengeFight (EnemyName, EnemyAtk, EnemyHp,
//                   Difficulty: UpdateDifficulty), ChallengeRewards (RewardsShower: SendTip <slot>)
//   Survival        SurvivalPanel (SurvivalScript: CheckStartSurvival, StopSurvival,
//                   CheckOrSetRewards, SendTip <n>), SurvivalEnemies, SurvivalBack, SurvivalPlay
//   Roulette        Tickets (TicketSpawner; tickets are "Ticket(Clone)"), DropZone, Wheel
//                   (RouletteScript: ClickButton), SpinButton, Needle, PrizeWindow (PrizeMessage)
//   Consumables     one "Consumible(Clone)" icon per owned item (ResetItems rebuilds them)
//   FightButton     click: LoadMyScene
//   InApps          InAppsController: PurchaseItem <id>, Price0..7
//   Tip             TipScript: SetTip <text>; TipMessage, TicketTipMessage
//   LoadingScreen   shown by LoadMyScene
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class MenuScene
{
	/// <summary>Key objects of the last built scene, for tests.</summary>
	public static DefaultMenuFunctions Menu;
	public static RouletteScript Wheel;
	public static CharactersMainData Chars;

	public static void Build()
	{
		Host.Loading = true;

		// ---------- Camera, music, data holders ----------
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		SfxManager sfx = cam.AddComponent<SfxManager>();
		sfx.Sounds = new[] { new AudioClip("WheelTick"), new AudioClip("WheelPrize"), new AudioClip("Click") };

		GameObject music = new GameObject("Music");
		AudioSource menuAudio = music.AddComponent<AudioSource>();
		menuAudio.clip = new AudioClip("MenuTheme");

		GameObject charsGo = new GameObject("Characters");
		CharactersMainData chars = charsGo.AddComponent<CharactersMainData>();
		Chars = chars;
		FillCharacters(chars);
		GlobalInfo ufe = Ufe(chars);

		GameObject menuGo = new GameObject("Menu");
		menuGo.AddComponent<DataSaver>();
		DefaultMenuFunctions menu = menuGo.AddComponent<DefaultMenuFunctions>();
		Menu = menu;
		MaterialManager materials = menuGo.AddComponent<MaterialManager>();
		menu.PassDataScript = menuGo.AddComponent<DataForGame>();

		materials.Face = new Material("PlayerFace");
		materials.Equip = new Material("PlayerEquip");
		materials.EnemyFace = new Material("EnemyFace");
		materials.EnemyEquip = new Material("EnemyEquip");
		materials.Faces = new Texture2D[FighterCount];
		materials.Equips = new Texture2D[FighterCount];
		for (int i = 0; i < FighterCount; i++)
		{
			materials.Faces[i] = new Texture2D("Fighter" + i + "FaceTexture");
			materials.Equips[i] = new Texture2D("Fighter" + i + "EquipTexture");
		}
		materials.AllChars = chars;
		materials.UfeMain = ufe;

		GameObject levelsGo = new GameObject("FighterLevels");
		LevelSystemChars levels = levelsGo.AddComponent<LevelSystemChars>();
		ExpInventory expInventory = new GameObject("ExpInventory").AddComponent<ExpInventory>();
		TutorialScript tutorial = new GameObject("Tutorial").AddComponent<TutorialScript>();

		// ---------- Menu data ----------
		menu.CostForChangeName = 50;
		menu.diamondValue = 0.1f;
		menu.RequiredExpToLevel = ExpTable();
		menu.LevelToUnlockSlots = new[] { 0, 0, 0, 5, 10 };
		menu.LevelRewards = LevelRewardTable(menu.RequiredExpToLevel.Length);
		menu.itemNames = (string[])ItemNames.Clone();
		menu.itemText = ItemTexts();
		menu.itemDescriptions = ItemDescriptions();
		menu.itemCost = (int[])ItemCosts.Clone();
		menu.ShopItemSprites = Sprites("Item", ItemCount);
		menu.SmallShopItemSprites = Sprites("ItemSmall", ItemCount);
		menu.CoinsAndDiamondSprites = new[] { S("DiamondIcon"), S("CoinIcon"), S("ExpIcon") };
		menu.SmallWhiteIconSprites = new[] { S("HpIcon"), S("RevivalIcon"), S("EnergyIcon"), S("ExpBookIcon"), S("PowerUpIcon"), S("TicketIcon") };
		menu.FightRewardsSprites = new[] { S("ExpReward"), S("CoinsReward"), S("DiamondsReward") };
		menu.TicketsData = TicketClasses();
		menu.PlayerImagesSprites = Sprites("Picture", 15);
		menu.LevelReqForPicture = (int[])PictureLevels.Clone();
		menu.ButtonSprites = new[] { S("ExtrasLocked"), S("Extras") };
		menu.Marcos = Sprites("Frame", 5);
		menu.StageLimits = (Vector2[])Stages.Clone();
		menu.AchievementsTitles = (string[])AchievementTitles.Clone();
		menu.AchievementsDetails1 = new string[12];
		menu.AchievementsDetails2 = new string[12];
		for (int i = 0; i < 12; i++)
		{
			menu.AchievementsDetails1[i] = "Reach";
			menu.AchievementsDetails2[i] = AchievementWhat[i];
		}
		menu.AchievementsReq = Achievements();
		menu.RandomSpeech = new DefaultMenuFunctions.RandomSpeechStrings[0];
		menu.CharsData = chars;
		menu.AllChars = chars;
		menu.UfeMain = ufe;
		menu.MenuAudio = menuAudio;

		// ---------- Canvas and screens ----------
		GameObject canvasGo = UI("Canvas", null);
		Size(canvasGo, 1280, 720);
		Canvas canvas = canvasGo.AddComponent<Canvas>();
		Transform root = canvasGo.transform;

		GameObject screens = UI("MenuScreens", root);
		AnimatorOn(screens);
		AnimatorControl motor = screens.AddComponent<AnimatorControl>();
		GameObject modeButtons = UI("ModeButtons", root);
		AnimatorOn(modeButtons);
		AnimatorControl secondary = modeButtons.AddComponent<AnimatorControl>();
		menu.MotorAnimations = motor;
		menu.SecondaryAnimator = secondary;

		// Tooltips
		GameObject tipGo = UI("Tip", root);
		tipGo.AddComponent<Image>();
		TipScript tip = tipGo.AddComponent<TipScript>();
		GameObject tipBox = UI("TipBox", tipGo.transform, false);
		tip.Tip = tipBox.transform;
		tip.TipMessage = Txt("TipMessage", tipBox.transform);
		GameObject ticketTipBox = UI("TicketTipBox", tipGo.transform, false);
		tip.TicketTip = ticketTipBox.transform;
		tip.TicketTipMessage = Txt("TicketTipMessage", ticketTipBox.transform);
		menu.Tip = tip;

		// Top bar: profile, coins, level
		Transform top = UI("TopBar", root).transform;
		menu.PlayerName = Txt("PlayerName", top);
		menu.PlayerLevel = Txt("PlayerLevel", top);
		menu.PlayerExp = Txt("PlayerExp", top);
		menu.PlayerExpBar = Bar("PlayerExpBar", top);
		menu.Coins = Txt("Coins", top);
		menu.Diamonds = Txt("Diamonds", top);
		menu.PlayerElo = Txt("PlayerElo", top);
		menu.PlayerImage = Img("PlayerImage", top);
		GameObject badge = UI("TicketBadge", top);
		badge.AddComponent<Image>().sprite = S("Badge");
		menu.TicketNotificationTxt = Txt("TicketNotification", badge.transform);
		GameObject achievementsAlarm = UI("AchievementsAlarm", top, false);
		achievementsAlarm.AddComponent<Image>().sprite = S("Alarm");
		menu.GeneralAlarms = new[] { achievementsAlarm };

		// Mode buttons and locks
		Transform modes = modeButtons.transform;
		Button storyButton = Btn("StoryButton", modes, "STORY");
		Button challengeButton = Btn("ChallengeButton", modes, "CHALLENGES");
		menu.ButtonsToDisableOnStart = new[] { storyButton, challengeButton };
		menu.SurvivalButton = Btn("SurvivalButton", modes, "SURVIVAL");
		menu.SurvivalLockInButton = Img("SurvivalLock", modes, S("Lock"), false).gameObject;
		menu.SurvivalTimeText = Txt("SurvivalTime", modes);
		menu.UnlockableGameModes = new[] {
			Img("ChallengeModeLock", modes, S("LockLevel2")).gameObject,
			Img("SurvivalModeLock", modes, S("LockLevel3")).gameObject };
		menu.ExtrasButton = Btn("ExtrasButton", modes, "EXTRAS");
		menu.RewardsButton = Btn("RewardsButton", modes, "CONTINUE");
		menu.GameModeText = Txt("GameModeText", modes);
		Button fightButton = Btn("FightButton", modes, "FIGHT");
		fightButton.onClick.AddListener(menu.LoadMyScene);
		menu.ChallengeTimeText = Texts("ChallengeTime", modes, 4);
		GameObject rate = UI("RateWindow", root, false);
		Txt("RateText", rate.transform, "Do you like the game? Rate it!");
		Btn("RateButton", rate.transform, "RATE").onClick.AddListener(menu.RateGame);
		menu.RateWindow = rate;
		GameObject loading = UI("LoadingScreen", root, false);
		Txt("LoadingText", loading.transform, "LOADING...");
		menu.LoadingScreen = loading;

		// Messages
		Transform msg = UI("Message", root).transform;
		menu.MessageTitle = Txt("MessageTitle", msg);
		menu.MessageDetails = Txt("MessageDetails", msg);
		menu.MessageButton = Btn("MessageButton", msg, "OK");
		GameObject nmsg = UI("NMessageWindow", root, false);
		menu.NMessageWindow = nmsg;
		menu.NMessageTitle = Txt("NMessageTitle", nmsg.transform);
		menu.NMessageDetails = Txt("NMessageDetails", nmsg.transform);
		menu.NMessageButton = Btn("NMessageButton", nmsg.transform, "OK");

		// Profile: name, pictures, volume
		Transform profile = UI("Profile", root).transform;
		menu.ChangeNameCost = Txt("ChangeNameCost", profile);
		menu.ChangeNameInput = Txt("ChangeNameInput", profile, "Hero");
		Btn("ChangeNameButton", profile, "CHANGE").onClick.AddListener(menu.ChangeNameConfirmed);
		menu.ProfilePictureImages = new Image[15];
		for (int i = 0; i < 15; i++)
		{
			Image pic = Img("ProfilePicture" + i, profile, S("PictureLocked"));
			Img("ProfilePicture" + i + "Lock", pic.transform, S("Lock"));
			Txt("ProfilePicture" + i + "Level", pic.transform, "LEVEL " + PictureLevels[i]);
			menu.ProfilePictureImages[i] = pic;
		}
		menu.MusicSlider = UI("MusicSlider", profile, false).AddComponent<Slider>();
		menu.SoundsSlider = UI("SoundsSlider", profile, false).AddComponent<Slider>();
		menu.MusicSlider.onValueChanged.AddListener(value => menu.SfxData(false));
		menu.SoundsSlider.onValueChanged.AddListener(value => menu.SfxData(true));

		// Achievements
		Transform ach = UI("Achievements", root).transform;
		menu.AchievementTitle = Txt("AchievementTitle", ach);
		menu.AchievementDetailsText = Txt("AchievementDetails", ach);
		menu.AchievementReward = Txt("AchievementReward", ach);
		menu.AchievCollect = Btn("AchievCollect", ach, "COLLECT");
		menu.AchievCollect.onClick.AddListener(menu.CollectAchievement);
		menu.AchievementsBars = new Image[12];
		menu.AchievementsProgressTexts = new Text[12];
		menu.AlarmAchievement = new GameObject[12];
		for (int i = 0; i < 12; i++)
		{
			Transform a = Btn("Achievement" + i, ach, AchievementTitles[i]).transform;
			menu.AchievementsBars[i] = Bar("Achievement" + i + "Bar", a);
			menu.AchievementsProgressTexts[i] = Txt("Achievement" + i + "Progress", a);
			menu.AlarmAchievement[i] = Img("Achievement" + i + "Alarm", a, S("Alarm"), false).gameObject;
		}

		// Item shop and inventory
		Transform shop = UI("Shop", root).transform;
		menu.ShopItemName = Txt("ShopItemName", shop);
		menu.ShopItemDescription = Txt("ShopItemDescription", shop);
		menu.ShopItemCost = Txt("ShopItemCost", shop);
		menu.ShopItemSingleCost = Txt("ShopItemSingleCost", shop);
		menu.ShopItemAmount = Txt("ShopItemAmount", shop);
		menu.ShopItemImage = Img("ShopItemImage", shop);
		menu.DiamondImage = Img("ShopCurrency", shop);
		menu.SmallWhiteImage = Img("ShopItemKind", shop);
		menu.ItemTopPartForTicketPurchase = Img("ShopItemTop", shop, S("ItemTop"));
		menu.ItemButton = Btn("ItemButton", shop);
		menu.PlusButton = Btn("PlusButton", shop, "+");
		menu.PlusButton.onClick.AddListener(() => menu.ChangeAmount(true));
		menu.MinusButton = Btn("MinusButton", shop, "-");
		menu.MinusButton.onClick.AddListener(() => menu.ChangeAmount(false));
		Btn("BuyButton", shop, "BUY").onClick.AddListener(menu.BuyProcess);
		GameObject gcw = UI("GoldConversionWindow", shop, false);
		menu.GoldConversionWindow = gcw;
		menu.GCWDiamonds = Txt("GCWDiamonds", gcw.transform);
		menu.GCWCoins = Txt("GCWCoins", gcw.transform);
		menu.GCWDetails = Txt("GCWDetails", gcw.transform);
		Btn("ConvertButton", gcw.transform, "CONVERT").onClick.AddListener(menu.DoConversion);
		menu.SHealthItemsText = Txt("ShopHealthItems", shop);
		menu.SResurrectionItemsText = Txt("ShopRevivalItems", shop);
		menu.SExpItemsText = Txt("ShopExpItems", shop);
		menu.SEnergyItemsText = Txt("ShopEnergyItems", shop);
		menu.SPowerUpsItemsText = Txt("ShopPowerUpItems", shop);
		menu.SLotteryItemsText = Txt("ShopTicketItems", shop);
		Transform inv = UI("Inventory", root).transform;
		menu.HealthItemsText = Txt("HealthItems", inv);
		menu.ResurrectionItemsText = Txt("RevivalItems", inv);
		menu.ExpItemsText = Txt("ExpItems", inv);
		menu.EnergyItemsText = Txt("EnergyItems", inv);
		menu.PowerUpsItemsText = Txt("PowerUpItems", inv);
		menu.LotteryItemsText = Txt("TicketItems", inv);

		// Rewards window: the reward images sit under a grid that also carries GetRewards
		GameObject rewards = UI("RewardsWindow", root);
		menu.RewardsTitle = Txt("RewardsTitle", rewards.transform);
		GameObject zone = UI("RewardZone", rewards.transform);
		zone.AddComponent<GridLayoutGroup>();
		zone.AddComponent<GetRewards>().DefFunctions = menu;
		Transform rewardsTarget = UI("RewardsTarget", rewards.transform).transform;
		rewardsTarget.localPosition = new Vector3(0, 300, 0);
		menu.Zone1Images = new Image[5];
		for (int k = 0; k < 5; k++)
		{
			Image r = Img("Reward" + k, zone.transform, null, false);
			r.gameObject.AddComponent<CanvasGroup>();
			RewardsMoving mover = r.gameObject.AddComponent<RewardsMoving>();
			mover.Target = rewardsTarget;
			mover.speed = 300;
			mover.startWaitTime = 0.2f + 0.2f * k;
			Txt("Reward" + k + "Text", r.transform);
			menu.Zone1Images[k] = r;
		}
		menu.Zone2Images = new Image[0];
		menu.CollectButton = Btn("CollectButton", rewards.transform, "COLLECT");
		Image[] zone1 = menu.Zone1Images;
		menu.CollectButton.onClick.AddListener(() => {
			foreach (Image r in zone1)
				if (r != null)
					r.GetComponent<RewardsMoving>().StartCollect();
		});

		// Three-hour coin bonus
		GameObject timeRewardGo = UI("TimeReward", root);
		TimeRewardScript timeReward = timeRewardGo.AddComponent<TimeRewardScript>();
		timeReward.DefFunctions = menu;
		timeReward.tiempoHastaEnergia = Txt("TimeRewardClock", timeRewardGo.transform);
		timeReward.BarFiller = Bar("TimeRewardBar", timeRewardGo.transform);
		timeReward.RewText = Txt("TimeRewardCoins", timeRewardGo.transform);
		Btn("TimeRewardButton", timeRewardGo.transform, "COLLECT").onClick.AddListener(timeReward.CollectReward);

		// Fighter energy timer
		GameObject energyGo = UI("EnergyTimer", root);
		TopBar energy = energyGo.AddComponent<TopBar>();
		energy.CharSelected = true;
		energy.tiempoHastaEnergia = Txt("EnergyClock", energyGo.transform);
		energy.BarFiller = Bar("EnergyBar", energyGo.transform);

		// In-app purchases
		GameObject inApps = UI("InApps", root);
		inApps.AddComponent<InAppsController>().PriceText = Texts("Price", inApps.transform, 8);

		// Dialog of the tutorial's opening fight
		GameObject dialogGo = UI("Dialog", root);
		DialogScript dialog = dialogGo.AddComponent<DialogScript>();
		dialog.enabled = false;
		dialog.Players = new GameObject[2];
		dialog.Dialogs = new Text[6];
		for (int i = 0; i < 6; i++)
			dialog.Dialogs[i] = Txt("DialogLine" + i, dialogGo.transform, "", false);
		menu.DialogScriptRef = dialog;

		BuildFighters(root, menu, chars, levels, expInventory, materials);
		OwnedCharsSpawner owned = BuildTeam(root, menu, chars, tip, tutorial);
		BuildChallenges(root, canvas, menu, chars, ufe, motor, tip, dialog, materials);
		BuildSurvival(root, menu, chars, motor, tip);
		BuildRoulette(root, menu, chars, levels, owned);
		BuildConsumables(root, menu, chars);

		// Needle driver: no physics here, so each physics step the wheel item that the wheel's
		// rotation has brought under the needle (at the top) is handed to the needle's trigger.
		GameObject wheelGo = Wheel.gameObject;
		GameObject needleGo = Wheel.AgujaScript.gameObject;
		BoxCollider2D[] itemColliders = Wheel.RouletteColliders;
		int underNeedle = -1;
		Host.OnFixedStep = () => {
			if (!wheelGo.activeInHierarchy)
				return;
			int item = (int)Math.Round(-wheelGo.transform.eulerAngles.z / 22.5);
			item = (item % 16 + 16) % 16;
			if (item != underNeedle)
			{
				underNeedle = item;
				Host.SendMessage(needleGo, "OnTriggerEnter2D", itemColliders[item]);
			}
		};

		Host.LoadScene();
	}

	/// <summary>The fighting engine's settings: player storages and stages.</summary>
	static GlobalInfo Ufe(CharactersMainData chars)
	{
		GlobalInfo ufe = new GlobalInfo();
		ufe.p1CharStorage = chars.Players[0];
		ufe.p2CharStorage = chars.Players[1];
		ufe.stages = new StageOptions[] { new StageOptions() };
		return ufe;
	}

	/// <summary>28 fighters: names, base stats, icons, models and the fighting engine's data.</summary>
	static void FillCharacters(CharactersMainData chars)
	{
		int n = FighterCount;
		chars.Names = (string[])FighterNames.Clone();
		chars.Unlocked = new bool[n];
		for (int i = 0; i < 4; i++)
			chars.Unlocked[i] = true;
		chars.SmallIcon = Sprites("FighterSmall", n);
		chars.BigIcon = Sprites("FighterBig", n);
		chars.Descriptions = new string[n];
		chars.baseAtk = new int[n];
		chars.baseHp = new int[n];
		chars.baseStars = new int[n];
		chars.basePrestige = new int[n];
		chars.baseLevel = new int[n];
		chars.baseExp = new int[n];
		chars.actualExp = new int[n];
		chars.actualAtk = new int[n];
		chars.actualHP = new int[n];
		chars.CharacterUfeInfo = new CharacterInfo[n];
		chars.Model3D = new GameObject[n];
		chars.CharactersMovesDamage = new CharactersMainData.CharMoveContent[n];
		for (int i = 0; i < n; i++)
		{
			chars.Descriptions[i] = FighterNames[i] + " fights for the grand tournament.";
			chars.baseAtk[i] = 100 + 10 * i;
			chars.baseHp[i] = 1000 + 50 * i;
			chars.baseStars[i] = 1;
			chars.basePrestige[i] = 1;
			chars.baseLevel[i] = 1;
			chars.Model3D[i] = Model("Model3D" + i);
			CharacterInfo info = new CharacterInfo();
			info.characterName = FighterNames[i];
			info.characterPrefab = Model("FighterPrefab" + i);
			info.profilePictureSmall = chars.SmallIcon[i];
			info.lifePoints = chars.baseHp[i];
			info.avatar = new Avatar("Avatar" + i);
			chars.CharacterUfeInfo[i] = info;
			chars.CharactersMovesDamage[i] = new CharactersMainData.CharMoveContent();
			chars.CharactersMovesDamage[i].Moves = new float[] { 10, 20, 30 };
		}
		chars.Players = new[] { new CharacterInfo(), new CharacterInfo() };
	}
}
