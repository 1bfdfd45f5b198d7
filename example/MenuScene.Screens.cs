// The menu's larger screens: fighters, team, challenges, survival, prize wheel and consumables.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class MenuScene
{
	/// <summary>Fighters screen: 28 cards, the shared detail panel and the model holder.</summary>
	static void BuildFighters(Transform root, DefaultMenuFunctions menu, CharactersMainData chars, LevelSystemChars levels, ExpInventory expInventory, MaterialManager materials)
	{
		// The Fighters screen is active from the start. Its header texts, picture and experience
		// bar are handed to the menu object, which fills them.
		Transform screen = UI("Fighters", root).transform;
		menu.FightersCoins = Txt("FightersCoins", screen);
		menu.FightersDiamonds = Txt("FightersDiamonds", screen);
		menu.ProfilePictureFighters = Img("FightersPicture", screen);
		menu.PlayerNameFighters = Txt("FightersPlayerName", screen);
		menu.ExpTextFighters = Txt("FightersExp", screen);
		menu.LevelTextFighters = Txt("FightersLevel", screen);
		menu.ExpBarFighters = Bar("FightersExpBar", screen);

		// One detail panel is shared by all 28 cards and by the level system. Each card gets the
		// same Text and Image references, so the card selected last decides what the panel shows.
		Transform details = UI("FighterDetails", screen).transform;
		Text name = Txt("FighterName", details);
		Text atk = Txt("FighterAtk", details);
		Text hp = Txt("FighterHp", details);
		Image prestige = Bar("FighterPrestige", details);
		Image level = Bar("FighterLevel", details);
		Text description = Txt("FighterDescription", details);
		Text expText = Txt("FighterExpText", details);
		Image expBar = Bar("FighterExpBar", details);
		Image star1 = Img("FighterStar1", details);
		Image star2 = Img("FighterStar2", details);
		Image star3 = Img("FighterStar3", details);
		Button addExp = Btn("AddExpButton", details, "Select Exp Items");
		// Five star sprites, shared by the level system and every card.
		Sprite[] stars = Sprites("Stars", 5);

		// Holds the selected fighter's model. Each card's InstPos points at this transform.
		GameObject holder = UI("ModelHolder", details);
		holder.AddComponent<PrefabDelete>();
		holder.AddComponent<Animator>();
		CharRotationScript rotation = holder.AddComponent<CharRotationScript>();
		// One avatar per fighter, indexed by the fighter number 0 to 27.
		rotation.ActualAvatar = new Avatar[FighterCount];
		for (int i = 0; i < FighterCount; i++)
			rotation.ActualAvatar[i] = new Avatar("Avatar" + i);

		levels.CharsData = chars;
		levels.Name = name;
		levels.Atk = atk;
		levels.Hp = hp;
		levels.Prestige = prestige;
		levels.Level = level;
		levels.ExpText = expText;
		levels.ExpBar = expBar;
		levels.Star1 = star1;
		levels.Star2 = star2;
		levels.Star3 = star3;
		levels.Stars = stars;
		// This copies whatever menu.Marcos holds at this call, so it has to be assigned before
		// BuildFighters runs.
		levels.Marcos = menu.Marcos;

		// The border prefab laid over each unlocked card
		GameObject border = new GameObject("FighterBorder");
		border.AddComponent<RectTransform>();
		border.AddComponent<Image>();
		// Marked as a prefab, not placed in the scene. The menu gets it as the border to lay over
		// unlocked cards.
		Host.MarkPrefab(border);
		menu.border = border;

		GameObject list = UI("FighterList", screen);
		CharsUnlock unlock = list.AddComponent<CharsUnlock>();
		unlock.CharsToAnim = new List<Transform>();
		// The card list is the menu's ParentContainer. CharsUnlock starts with an empty list of
		// cards to animate.
		menu.ParentContainer = list;
		Sprite defaultBg = S("FighterCardBg");
		for (int i = 0; i < FighterCount; i++)
		{
			GameObject card = UI("FighterCard" + i, list.transform);
			card.AddComponent<Image>().sprite = defaultBg;
			// Cards start unclickable, so Select cannot run from a click until something makes the
			// button interactable.
			card.AddComponent<Button>().interactable = false;
			card.AddComponent<Animation>();
			GameObject frame = UI("FighterCard" + i + "Frame", card.transform);
			// The icon sits under the card's frame and starts as the unknown-fighter sprite.
			Img("FighterCard" + i + "Icon", frame.transform, S("FighterUnknown"));
			CharDataFighters data = card.AddComponent<CharDataFighters>();
			data.AllChars = chars;
			data.ExpSys = expInventory;
			data.LvlSys = levels;
			// CharInt ties the card to its fighter index, which is the same i as in the card's
			// name.
			data.CharInt = i;
			data.Name = name;
			data.Atk = atk;
			data.Hp = hp;
			data.Prestige = prestige;
			data.Level = level;
			data.Details = description;
			data.InstPos = holder.transform;
			data.ExpText = expText;
			data.ExpBar = expBar;
			data.Star1 = star1;
			data.Star2 = star2;
			data.Star3 = star3;
			data.Stars = stars;
			data.AddExpButton = addExp;
			data.DefaultBg = defaultBg;
			data.DefFunctions = menu;
			data.Materialz = new[] { materials.EnemyFace, materials.EnemyEquip };
			// Clicking a card calls its own Select, which fills the shared detail panel.
			card.GetComponent<Button>().onClick.AddListener(data.Select);
		}
	}

	/// <summary>Team chooser: TeamSlots (child 0 of ChooseTeam) and OwnedChars (child 1). The screen
	/// is shown while the screens' ChoseTeam bool is on, so its list is built when it opens.</summary>
	static OwnedCharsSpawner BuildTeam(Transform root, DefaultMenuFunctions menu, CharactersMainData chars, TipScript tip, TutorialScript tutorial)
	{
		// ChooseTeam starts inactive. Registering it under "ChoseTeam" in the motor animator's
		// Shows lets that bool show and hide it.
		Transform team = UI("ChooseTeam", root, false).transform;
		menu.MotorAnimations.GetComponent<Animator>().Shows["ChoseTeam"] = team.gameObject;
		GameObject slotsGo = UI("TeamSlots", team);
		SlotsUnlocker unlocker = slotsGo.AddComponent<SlotsUnlocker>();
		Transform[] slots = new Transform[5];
		for (int i = 0; i < 5; i++)
		{
			Image slot = Img("TeamSlot" + i, slotsGo.transform, S("TeamSlot"));
			// Slots are tinted grey, and each carries a Lock child.
			slot.color = new Color(0.5f, 0.5f, 0.5f, 1);
			// SlotsUnlocker.Start opens the slots up to ActiveCharSlots.
			Img("Lock", slot.transform, S("Lock"));
			// The same five slot transforms go to OwnedCharsSpawner, so index k refers to one slot
			// for both.
			slots[i] = slot.transform;
		}

		GameObject ownedGo = UI("OwnedChars", team);
		OwnedCharsSpawner owned = ownedGo.AddComponent<OwnedCharsSpawner>();
		owned.AllChars = chars;
		owned.Slots = slots;
		owned.Marco = menu.Marcos;
		owned.ToDestroy = new List<Transform>();
		owned.Tip = tip;

		// The fighter entry prefab: frame, icon, attack, HP and the busy tip, by child index
		GameObject entry = new GameObject("CharEntry");
		entry.AddComponent<RectTransform>();
		entry.AddComponent<Image>();
		entry.AddComponent<Button>();
		entry.AddComponent<ItemDragScript>();
		Img("CharEntryFrame", entry.transform);
		Img("CharEntryIcon", entry.transform);
		Txt("CharEntryAtkText", UI("CharEntryAtk", entry.transform).transform);
		Txt("CharEntryHpText", UI("CharEntryHp", entry.transform).transform);
		Txt("CharEntryTip", entry.transform);
		Host.MarkPrefab(entry);
		owned.CharPrefab = entry;

		unlocker.DoneButton = Btn("DoneButton", team, "DONE");
		// Done starts disabled, and clicking it runs the unlocker's SetTeam.
		unlocker.DoneButton.interactable = false;
		unlocker.DoneButton.onClick.AddListener(unlocker.SetTeam);
		unlocker.TutScript = tutorial;
		unlocker.Maps = new MapScript[3];
		// Three inactive story maps. The menu's Map1 is the first of them.
		for (int m = 0; m < 3; m++)
			unlocker.Maps[m] = UI("StoryMap" + m, team, false).AddComponent<MapScript>();
		menu.Map1 = unlocker.Maps[0];
		// The spawner is returned; BuildRoulette takes one as its owned argument.
		return owned;
	}

	/// <summary>Challenge list, the four ladders, the shared fight panel and the rewards window.</summary>
	static void BuildChallenges(Transform root, Canvas canvas, DefaultMenuFunctions menu, CharactersMainData chars, GlobalInfo ufe, AnimatorControl motor, TipScript tip, DialogScript dialog, MaterialManager materials)
	{
		Transform screen = UI("Challenges", root).transform;

		// The list: highlight (Childs[0]) and four entries in quarter columns
		GameObject listGo = UI("ChallengeList", screen);
		Size(listGo, 800, 400);
		ChallangesScript list = listGo.AddComponent<ChallangesScript>();
		list.animSpeed = 20;
		list.MainCanvas = canvas;
		// Childs[0] is the highlight and Childs[1] to Childs[4] are the entries.
		list.Childs = new Image[5];
		Image highlight = Img("ChallengeHighlight", listGo.transform, S("ChallengeHighlight"), false);
		RectTransform hr = highlight.GetComponent<RectTransform>();
		hr.anchorMin = new Vector2(0, 0);
		// The highlight is anchored to the left edge at full height, with zero width from its
		// offsets.
		hr.anchorMax = new Vector2(0, 1);
		hr.sizeDelta = new Vector2(0, 0);
		list.Childs[0] = highlight;
		for (int k = 1; k <= 4; k++)
		{
			Image e = Img("ChallengeEntry" + k, listGo.transform, S("ChallengeEntry" + k));
			RectTransform er = e.GetComponent<RectTransform>();
			// Entry k spans the k-th quarter of the width: k = 2 covers 0.25 to 0.5.
			er.anchorMin = new Vector2((k - 1) / 4f, 0);
			er.anchorMax = new Vector2(k / 4f, 1);
			er.sizeDelta = new Vector2(0, 0);
			e.gameObject.AddComponent<Button>();
			list.Childs[k] = e;
		}

		// Shared fight panel
		Transform fight = UI("ChallengeFight", screen).transform;
		Text enemyAtk = Txt("EnemyAtk", fight);
		Text enemyHp = Txt("EnemyHp", fight);
		Text enemyName = Txt("EnemyName", fight);
		Image[] nextEnemies = Imgs("NextEnemy", fight, 4);
		GameObject hpBack = UI("EnemyHpBack", fight);
		Size(hpBack, 200, 20);
		GameObject hpBarGo = UI("EnemyHpBar", hpBack.transform);
		hpBarGo.AddComponent<Image>().sprite = S("EnemyHpBar");
		// The HP bar is stretched over its 200 by 20 back, and HpContainerScript receives the
		// bar's RectTransform.
		Stretch(hpBarGo);
		HpContainerScript hpContainer = hpBack.AddComponent<HpContainerScript>();
		hpContainer.HpBar = hpBarGo.GetComponent<RectTransform>();
		StarsUpdateScript[] starsContainers = new StarsUpdateScript[4];
		for (int k = 0; k < 4; k++)
		{
			GameObject sg = UI("EnemyStars" + k, fight);
			StarsUpdateScript su = sg.AddComponent<StarsUpdateScript>();
			su.Marco = Img("EnemyStars" + k + "Frame", sg.transform);
			su.MarcoName = Img("EnemyStars" + k + "Name", sg.transform);
			su.Marcos = Sprites("StarFrame", 5);
			su.MarcosName = Sprites("StarName", 5);
			// Only the first stars container updates its name frame.
			su.UpdateMarcoName = k == 0;
			starsContainers[k] = su;
		}
		GameObject difGo = UI("Difficulty", fight);
		ScriptDifficulty difficulty = difGo.AddComponent<ScriptDifficulty>();
		difficulty.DifIcon = Img("DifficultyIcon", difGo.transform);
		difficulty.DifText = Txt("DifficultyText", difGo.transform);
		difficulty.Line = Img("DifficultyLine", difGo.transform, S("Line"));
		difficulty.DifSprites = new[] { S("Easy"), S("Normal"), S("Hard"), S("Impossible") };
		// The team's HP that the enemy's is compared with: one new one-star fighter's.
		difficulty.MyHp = 3600;
		GameObject heroesGo = UI("TeamHeroes", fight);
		ApplyActiveHeroes heroes = heroesGo.AddComponent<ApplyActiveHeroes>();
		heroes.AllChars = chars;
		// Five hero images for the team shown beside the fight panel.
		heroes.Slots = Imgs("TeamHero", heroesGo.transform, 5);

		// Main rewards of a challenge
		GameObject rewardsGo = UI("ChallengeRewards", screen, false);
		RewardsShower shower = rewardsGo.AddComponent<RewardsShower>();
		shower.ItemsData = menu;
		shower.Tip = tip;
		shower.types = new int[4];
		shower.Slots = new Image[4];
		for (int k = 0; k < 4; k++)
		{
			shower.Slots[k] = Img("ChallengeReward" + k, rewardsGo.transform);
			Txt("ChallengeReward" + k + "Text", shower.Slots[k].transform);
		}

		// The four ladders. Each opens (becomes active, so its Start runs) from its list entry, as
		// the entry's button does in the game; active at load they would each overwrite
		// DataSaver.ChallangeNumber before the menu reads it on the return from a challenge.
		GameObject[] ladders = new GameObject[4];
		for (int c = 0; c < 4; c++)
		{
			GameObject chGo = UI("Challenge" + c, screen, false);
			ladders[c] = chGo;
			// The copy gives each listener its own value. Capturing c directly would share one
			// loop variable, and every entry would see 4 after the loop ends.
			int chosen = c;
			// Entry k + 1 activates the item in the list, then makes ladder c the only active one.
			// Clicking ChallengeEntry2, for example, activates Challenge1 and deactivates the
			// other three.
			list.Childs[c + 1].GetComponent<Button>().onClick.AddListener(() => {
				list.ActivateItem(chosen);
				for (int l = 0; l < 4; l++)
					ladders[l].SetActive(l == chosen);
			});
			// The component is added while its object is inactive, so its Start waits until an
			// entry click activates it.
			ChallangeData ch = chGo.AddComponent<ChallangeData>();
			ch.challangeNumber = c;
			// Ladder fills 11-long arrays: ten fights and the boss at index 10. The row arrays
			// below hold only the ten fights.
			Ladder(ch, c);
			Transform t = chGo.transform;
			string p = "C" + c;
			ch.Icons = new Image[10];
			ch.Names = new Text[10];
			ch.Reward1 = new Image[10];
			ch.Reward2 = new Image[10];
			ch.Reward3 = new Image[10];
			ch.CompletedImg = new Image[10];
			for (int o = 0; o < 10; o++)
			{
				Transform row = UI(p + "Fight" + o, t).transform;
				ch.Icons[o] = Img(p + "Icon" + o, row);
				ch.Names[o] = Txt(p + "Name" + o, row);
				ch.Reward1[o] = Img(p + "RewardA" + o, row);
				ch.Reward2[o] = Img(p + "RewardB" + o, row);
				ch.Reward3[o] = Img(p + "RewardC" + o, row);
				// The completed marker starts inactive on every row.
				ch.CompletedImg[o] = Img(p + "Done" + o, row, S("Done"), false);
			}
			ch.LastEnemy = Img(p + "Boss", t);
			ch.BossDead = Img(p + "BossDead", t, S("BossDead"));
			// BossDead hides by disabling the image component; its object stays active.
			ch.BossDead.enabled = false;
			ch.LastEnemyMarco = Img(p + "BossFrame", t);
			ch.Marcos = menu.Marcos;
			ch.PlayButton = Btn("Challenge" + c + "Play", t, "START");
			ch.UfeMain = ufe;
			ch.AllChars = chars;
			// All four ladders share the one fight panel, hero row, HP bar, stars containers,
			// difficulty and rewards window, so the active ladder decides their contents.
			ch.EnemyAtkTxt = enemyAtk;
			ch.EnemyHpTxt = enemyHp;
			ch.EnemyNameTxt = enemyName;
			ch.NextEnemies = nextEnemies;
			ch.ItemsData = menu;
			ch.MainAnimatorr = motor;
			ch.SetOldHeroes = heroes;
			ch.HPContainer = hpContainer;
			ch.StarsContainer = starsContainers;
			ch.Difficulty = difficulty;
			ch.RewardsWindow = rewardsGo;
			ch.DialogData = dialog;
			ch.P2ChangeTexture = materials;
		}
	}

	/// <summary>Survival screen: enemies, rewards, milestone circle, the team's fighters.</summary>
	static void BuildSurvival(Transform root, DefaultMenuFunctions menu, CharactersMainData chars, AnimatorControl motor, TipScript tip)
	{
		GameObject screen = UI("SurvivalPanel", root);
		SurvivalScript survival = screen.AddComponent<SurvivalScript>();
		menu.SurvivalScript = survival;
		// Listeners run in the order they were added: CheckOrSetRewards before CheckStartSurvival.
		// menu.SurvivalButton must exist before this call.
		menu.SurvivalButton.onClick.AddListener(survival.CheckOrSetRewards);
		menu.SurvivalButton.onClick.AddListener(survival.CheckStartSurvival);
		Transform t = screen.transform;

		GameObject enemies = UI("SurvivalEnemies", t);
		enemies.AddComponent<Animation>();
		EnemyDataSurvival enemyData = enemies.AddComponent<EnemyDataSurvival>();
		enemyData.AllChars = chars;
		enemyData.Marcos = Sprites("SurvivalFrame", 5);
		// Eight enemy images, each with a stars child.
		for (int i = 0; i < 8; i++)
		{
			Image e = Img("SurvivalEnemy" + i, enemies.transform);
			Img("SurvivalEnemy" + i + "Stars", e.transform);
		}
		survival.Enemies = enemies;
		survival.BackButton = Btn("SurvivalBack", t, "BACK");
		survival.PlayButton = Btn("SurvivalPlay", t, "PLAY");
		survival.AnimationControll = motor;
		survival.ItemsData = menu;
		survival.Tip = tip;
		survival.ExtrasButton = menu.ExtrasButton;
		survival.ButtonSprites = menu.ButtonSprites;
		survival.RewardItems = new Image[15];
		// Fifteen reward images, each with a frame child and a text child.
		for (int i = 0; i < 15; i++)
		{
			Image r = Img("SurvivalReward" + i, t);
			Img("SurvivalReward" + i + "Frame", r.transform, S("RewardFrame"));
			Txt("SurvivalReward" + i + "Text", r.transform);
			survival.RewardItems[i] = r;
		}
		GameObject info = UI("SurvivalInfo", t, false);
		// The info panel and the round text both start inactive; survival gets them as the items
		// it activates.
		survival.ItemsToActivate = new[] { info, Txt("SurvivalRound", t, "", false).gameObject };
		survival.CircleItem = Img("SurvivalCircle", info.transform);
		survival.CircleText = Txt("SurvivalCircleText", info.transform);
		survival.Characters = new DragHandeler[5];
		for (int i = 0; i < 5; i++)
			survival.Characters[i] = Img("SurvivalFighter" + i, t).gameObject.AddComponent<DragHandeler>();
	}

	/// <summary>Prize wheel: tickets, drop zone, wheel with its 16 items, needle, spin button, prize window.</summary>
	static void BuildRoulette(Transform root, DefaultMenuFunctions menu, CharactersMainData chars, LevelSystemChars levels, OwnedCharsSpawner owned)
	{
		Transform screen = UI("Roulette", root).transform;

		// Ticket prefab and the spawner
		GameObject ticket = new GameObject("Ticket");
		ticket.AddComponent<RectTransform>();
		ticket.AddComponent<Image>();
		ticket.AddComponent<Animation>();
		ticket.AddComponent<TicketDragScript>();
		Host.MarkPrefab(ticket);
		GameObject ticketsGo = UI("Tickets", screen);
		TicketSpawner spawner = ticketsGo.AddComponent<TicketSpawner>();
		spawner.Ticket = ticket;
		spawner.TicketsData = menu;
		spawner.TicketTexture = new Sprite[6];
		for (int j = 0; j < 6; j++)
			spawner.TicketTexture[j] = S("Ticket" + TicketWords[j].Replace(" ", ""));
		menu.TicketSpawnerr = spawner;

		GameObject dropGo = UI("DropZone", screen);
		TicketSlotScript drop = dropGo.AddComponent<TicketSlotScript>();

		// The wheel: item i at i * 22.5 degrees, named "i", tagged RouletteItem
		GameObject wheelGo = UI("Wheel", screen);
		wheelGo.AddComponent<Image>().sprite = S("Wheel");
		RouletteScript wheel = wheelGo.AddComponent<RouletteScript>();
		Wheel = wheel;
		// The wheel and the drop zone hold references to each other.
		drop.Roulette = wheel;
		wheel.DropZone = drop;
		wheel.items = new Image[16];
		wheel.RouletteColliders = new BoxCollider2D[16];
		for (int i = 0; i < 16; i++)
		{
			// Items are named "0" to "15". At 22.5 degrees apart the sixteen fill the circle: item
			// 4 sits at 90 degrees.
			Image item = Img("" + i, wheelGo.transform, S("WheelEmpty"));
			item.gameObject.tag = "RouletteItem";
			item.transform.localEulerAngles = new Vector3(0, 0, i * 22.5f);
			item.gameObject.AddComponent<Animation>();
			Img("Wheel" + i + "Char", item.transform);
			Img("Wheel" + i + "Bg", item.transform);
			wheel.items[i] = item;
			// Each item gets its own 2D collider, stored by the same index as in items.
			wheel.RouletteColliders[i] = item.gameObject.AddComponent<BoxCollider2D>();
		}

		// The needle: child 0 shows the prize, its children the fighter and the background
		GameObject needleGo = UI("Needle", screen);
		ItemDetectRoulette needle = needleGo.AddComponent<ItemDetectRoulette>();
		// ActualOjbect is the needle's child 0. The fighter and background images are its
		// children.
		needle.ActualOjbect = Img("NeedlePrize", needleGo.transform);
		needle.CharImg = Img("NeedlePrizeChar", needle.ActualOjbect.transform);
		needle.BgImg = Img("NeedlePrizeBg", needle.ActualOjbect.transform);
		needle.Dropzone = drop;
		wheel.AgujaScript = needle;

		wheel.speedlimit = new[] { 20f, 10f, 4f };
		wheel.SpeedEffect = Img("WheelSpeedEffect", screen, S("SpeedEffect"));
		// Zero alpha keeps the speed effect invisible until it is faded in.
		wheel.SpeedEffect.color = new Color(1, 1, 1, 0);
		wheel.ObjectImage = Img("WheelObject", screen);
		wheel.lightEffect = Img("WheelLight", screen, S("Light"));
		GameObject spin = Btn("SpinButton", screen, "SPIN").gameObject;
		spin.AddComponent<Animation>();
		wheel.StartButton = spin.GetComponent<Button>();
		// Not clickable until a ticket is dropped in the zone (TicketSlotScript.OnDrop).
		wheel.StartButton.interactable = false;
		wheel.StartButton.onClick.AddListener(wheel.ClickButton);
		// Five sprites for the spin button's states.
		wheel.ButtonStates = new[] { S("SpinIdle"), S("SpinStarting"), S("SpinStop"), S("SpinStopping"), S("SpinDone") };
		wheel.Fakes = Sprites("Fake", 4);
		wheel.ItemsData = menu;
		wheel.Clear = S("Clear");
		wheel.DiamondCoinsSprite = new[] { S("DiamondsPrize"), S("CoinsPrize") };
		wheel.Marcos = Sprites("PrizeFrame", 5);
		wheel.CharsStars = Sprites("PrizeStars", 4);
		wheel.CharsData = chars;
		wheel.BackButton = Btn("RouletteBack", screen, "BACK");
		wheel.ShopButton = Btn("RouletteShop", screen, "SHOP");
		wheel.LevelSys = levels;
		wheel.ResetSelectableCharacters = owned;

		// Prize window: child 2 holds the prize image (with fighter and background) and the message
		GameObject prize = UI("PrizeWindow", screen, false);
		Txt("PrizeTitle", prize.transform, "PRIZE");
		Btn("PrizeOk", prize.transform, "OK");
		Transform box = UI("PrizeBox", prize.transform).transform;
		Image prizeImage = Img("PrizeImage", box);
		Img("PrizeChar", prizeImage.transform);
		Img("PrizeBg", prizeImage.transform);
		Txt("PrizeMessage", box);
		wheel.RewardsWindow = prize;
	}

	/// <summary>Consumables panel: one draggable icon per owned heal, revival, energy and power-up item.</summary>
	static void BuildConsumables(Transform root, DefaultMenuFunctions menu, CharactersMainData chars)
	{
		// The consumable icon is a prefab with a drag handler and a text child, copied for each
		// owned item.
		GameObject consumible = new GameObject("Consumible");
		consumible.AddComponent<RectTransform>();
		consumible.AddComponent<Image>();
		consumible.AddComponent<DragHandeler>();
		Txt("ConsumibleText", consumible.transform);
		Host.MarkPrefab(consumible);

		Transform fight = UI("FightSetup", root).transform;
		GameObject panel = UI("Consumables", fight);
		ConsumibleInstantiators c = panel.AddComponent<ConsumibleInstantiators>();
		c.Consumible = consumible;
		c.DefFunctions = menu;
		// Items and power-ups have separate drop areas, both under the FightSetup screen.
		c.FinalParent = UI("ItemDropArea", fight).transform;
		c.PowUpFinalParent = UI("PowerUpDropArea", fight).transform;
		c.PlayButton = Btn("FightPlayButton", fight, "PLAY");
		c.EnergyBarFiller = Bar("FightEnergyBar", fight);
		c.CharIntParent = UI("FightTeam", fight).transform;
		c.AllChars = chars;
	}
}
