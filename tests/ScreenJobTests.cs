// Jobs 13-24 of DESIGN.md, each run through the example's scene and typed commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Steps shared by the screen tests.</summary>
public abstract class ScreenTest : MenuTest
{
	/// <summary>Gives the first ticket 16 prizes of one kind (set sets the flags), drops it on the
	/// wheel, spins and stops; returns the wheel as shown before the spin.</summary>
	protected static string SpinTicket(int value, Action<TicketDragScript, int> set)
	{
		// All 16 slots get the same value, and the four kind flags are cleared first, so each slot
		// keeps only the kinds that set chooses.
		TicketDragScript t = Get<TicketDragScript>("Ticket(Clone)");
		t.itemTypes = Enumerable.Repeat(value, 16).ToArray();
		for (int i = 0; i < 16; i++)
		{
			t.isObject[i] = t.isCoins[i] = t.isDiamonds[i] = t.isChampion[i] = false;
			set(t, i);
		}
		// The waits give the wheel time to take the ticket, spin and settle between the two
		// SpinButton clicks.
		Run("drop Ticket(Clone) DropZone");
		Run("wait 4");
		string wheel = Run("show Wheel");
		Run("click SpinButton");
		Run("wait 4");
		Run("click SpinButton");
		Run("wait 12");
		return wheel;
	}
}

public class ScreenJobTests : ScreenTest
{
	[Fact]
	public void FightersScreenShowsDetailsModelAndTurns()
	{
		StartMenu();
		Run("click FighterCard0");
		string details = Run("show FighterDetails");
		foreach (string s in new[] { "FighterName: \"Akira\"", "FighterAtk: \"360\"", "FighterHp: \"3.6k\"", "FighterExpText: \"0/1000\"" })
			Assert.Contains(s, details);
		// The model sits under ModelHolder with the fighter's face texture. After a second it has
		// turned to 130 degrees about y, compared to 0 decimal places.
		Transform holder = Host.Find("ModelHolder").transform;
		Transform model = holder.GetChild(0);
		Assert.Equal("Model3D0(Clone)", model.name);
		Assert.Equal("Fighter0FaceTexture", model.GetChild(0).GetComponent<SkinnedMeshRenderer>().material.mainTexture.name);
		Run("wait 1");
		Assert.Equal(130f, model.eulerAngles.y, 0);
		// Showing the last fighter replaces the model, so ModelHolder holds exactly one child, and
		// the Animator's avatar matches it.
		Run("call Menu FightersCallLastChild");
		Assert.Contains("FighterName: \"Dario\"", Run("show FighterName"));
		Assert.Equal("Model3D3(Clone)", Assert.Single(holder.Cast<Transform>()).name);
		Assert.Equal("Avatar3", holder.GetComponent<Animator>().avatar.name);
	}

	[Fact]
	public void NewFighterIsUnlockedAndAnimatedIn()
	{
		StartMenu();
		// UpdateOneChar 5 moves card 4 to the end of its parent. Unlocking then shows fighter 5's
		// icon there, plays the card's animation once and makes it clickable.
		Run("call Menu UpdateOneChar 5");
		Transform card = Host.Find("FighterCard4").transform;
		Assert.Same(card, card.parent.GetChild(card.parent.childCount - 1));
		Run("call Menu StartUnlockingNewChars");
		Run("wait 1");
		string shown = Run("show FighterCard4");
		Assert.Contains("FighterCard4Icon: [FighterSmall5]", shown);
		Assert.Contains("FighterBorder(Clone): [Frame1]", shown);
		Assert.Equal(1, card.GetComponent<Animation>().PlayCount);
		Assert.True(card.GetComponent<Button>().interactable);
	}

	[Fact]
	public void FighterLevelsUpFromExperienceAndKeepsItOnLoad()
	{
		StartMenu();
		// 1000 experience lifts fighter 0 to level 3 (0/1500). After the reload, level 3 and 370
		// attack must come back.
		Run("call FighterLevels AddExp 1000 0");
		Assert.Contains("FighterExpText: \"0/1500\"", Run("show FighterExpText"));
		Assert.Equal(1000, DataSaver.CharsData._currEXP[0]);
		Run("reload");
		Assert.Equal(3, MenuScene.Chars.baseLevel[0]);
		Assert.Equal(370, MenuScene.Chars.actualAtk[0]);
	}

	[Fact]
	public void TeamIsChosenSavedForStoryAndBusyFightersGreyed()
	{
		StartMenu();
		Run("call MenuScreens CallAnimationBool ChoseTeam");
		Assert.Contains("CharEntryAtkText: \"360\"\nCharEntryHpText: \"3600\"", Run("show 0"));
		Run("call Menu SetGameMode 0");
		Run("drop 0 Slot#0");
		Run("drop 1 Slot#1");
		// The done button stays off until all three active slots are filled.
		Assert.False(Get<Button>("DoneButton").interactable);
		Run("drop 2 Slot#2");
		Assert.True(Get<Button>("DoneButton").interactable);
		Run("click DoneButton");
		// The story team takes the first five UsingChars places, with -1 for the empty ones. Each
		// chosen entry then carries the story tip, and clicking one shows the busy message.
		Assert.Equal(new[] { 0, 1, 2, -1, -1 }, DataSaver.GeneralInfo.UsingChars.Take(5));
		Assert.True(DataSaver.GeneralInfo.TeamSelected[0]);
		Assert.True(Host.Find("StoryMap0").activeSelf);
		string owned = Run("show OwnedChars");
		Assert.Equal(3, owned.Split("Character used in STORY Mode").Length - 1);
		Run("click 0");
		Assert.Contains("TipMessage: \"This Character is in another mission", Run("show Tip"));
	}

	[Fact]
	public void ChallengeLadderAndFightAreSetUp()
	{
		StartMenu();
		Run("call Menu SetGameMode 1");
		// Entry 1 is opened and closed once first. The later offsetMin.y readings, 0 closed and
		// 400 open, each follow a full second of slide.
		Run("call ChallengeList GoBack");
		Run("wait 0.1");
		Run("click ChallengeEntry1");
		Run("wait 0.1");
		Run("call ChallengeList GoBack");
		Run("wait 1");
		Assert.Equal(0f, Host.Find("ChallengeEntry1").GetComponent<RectTransform>().offsetMin.y);
		Run("click ChallengeEntry1");
		Run("wait 1");
		Assert.Equal(400f, Host.Find("ChallengeEntry1").GetComponent<RectTransform>().offsetMin.y);
		Assert.True(DataSaver.ChallangesInfo.ChallengesDataSet[0]);
		Run("click Challenge0Play");
		int e = DataSaver.ChallangesInfo.ChallengeEnemies[0, 0];
		// Worked health: enemy e has (1000 + 50e) × 2.2, rounded and shown in thousands with one
		// decimal; e = 0 gives 2200, shown as 2.2k/2.2k.
		float hp = Mathf.RoundToInt((1000 + 50 * e) * 2.2f) / 1000f;
		string fight = Run("show ChallengeFight");
		Assert.Contains("EnemyName: \"" + MenuScene.Chars.Names[e] + "\"", fight);
		Assert.Contains("EnemyHp: \"" + hp.ToString("F1") + "k/" + hp.ToString("F1") + "k\"", fight);
		Assert.Contains("EnemyStars0Frame: [StarFrame1]", fight);
		Assert.Equal(e, DataSaver.PlayerInts[1]);
		Run("call Difficulty UpdateDifficulty");
		Assert.Contains("\"NORMAL\"", Run("show DifficultyText"));
		Run("call Challenge0 SendRewardsData");
		Assert.Contains("ChallengeReward3Text: \"NEW FIGHTER TICKET\"", Run("show ChallengeRewards"));
	}

	[Fact]
	public void SurvivalStartsStopsIsLostAndBlocksExtras()
	{
		StartMenu();
		Run("click SurvivalButton");
		Assert.Contains("screens on ChoseTeam", Run("show MenuScreens"));
		string panel = Run("show SurvivalPanel");
		Assert.Contains("SurvivalCircle: [ItemSmall" + DataSaver.SurvivalData.SurvivalRewards[0] + "]", panel);
		Assert.Contains("SurvivalEnemy0: [FighterSmall" + DataSaver.SurvivalData.CharInt[0] + "]", panel);
		Assert.Contains("SurvivalReward14Text: \"LEGENDARY TICKET\"", panel);
		Assert.Contains("SurvivalCircleText: \"5\"", panel);
		Run("click SurvivalBack");
		Assert.DoesNotContain("SurvivalCircleText", Run("show SurvivalPanel"));

		// Survival's team (TeamSelected[5], UsingChars 30 to 32) is set by hand with all three
		// fighters dead, so the start check ends the run as lost.
		DataSaver.GeneralInfo.TeamSelected[5] = true;
		for (int i = 0; i < 3; i++)
		{
			DataSaver.GeneralInfo.UsingChars[30 + i] = i;
			Run("call SurvivalFighter" + i + " isDead true");
		}
		Run("call SurvivalPanel CheckStartSurvival");
		Assert.Contains("MessageTitle: \"SURVIVAL LOST\"", Run("show Message"));
		Assert.True(DataSaver.GeneralInfo.SurvivalLost);

		Run("call SurvivalPanel ActivateAndDesactivateExtras");
		Run("click ExtrasButton");
		Assert.Contains("YOU CANNOT USE ITEMS IN SURVIVAL MODE", Run("show TipMessage"));
	}

	[Fact]
	public void TicketOnWheelShowsPrizesAndSpinGrantsOne()
	{
		StartMenu();
		Assert.EndsWith("can't be clicked now", Run("click SpinButton"));
		string wheel = SpinTicket(77, (t, i) => t.isCoins[i] = true);
		Assert.Equal(16, wheel.Split("[CoinsPrize]").Length - 1);
		Assert.Contains("\"You have earned 77 COINS\"", Run("show PrizeMessage"));
		Assert.Contains("Coins: \"77\"", Run("show Coins"));
		// Each spin uses a ticket: 3 become 2, then 1, both in the inventory and on screen.
		Assert.Equal(2, DataSaver.Inventory[27]);
		Assert.Equal(2, Host.FindAll("Ticket(Clone)").Count);
		SpinTicket(5, (t, i) => t.isDiamonds[i] = true);
		Assert.Contains("\"You have earned 5 DIAMONDS\"", Run("show PrizeMessage"));
		Assert.Contains("Diamonds: \"5\"", Run("show Diamonds"));
		Assert.Equal(1, DataSaver.Inventory[27]);
		Assert.Single(Host.FindAll("Ticket(Clone)"));
	}

	[Fact]
	public void PurchaseIsHandedToBillingWhichAnswersUnpaid()
	{
		StartMenu();
		// The price text is set to "?" to show that within two seconds it is rewritten, here to
		// empty.
		Get<Text>("Price2").text = "?";
		Run("wait 2");
		Assert.Contains("Price2: \"\"", Run("show InApps"));
		// Console output is captured to read the billing answer, and restored in finally so a
		// failing command doesn't leave it redirected.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { Run("call InApps PurchaseItem diamond1"); }
		finally { Console.SetOut(console); }
		Assert.Contains("purchase of diamond1 not paid", log.ToString());
		Assert.Equal(0, DataSaver.GeneralInfo.Diamonds);
	}

	[Fact]
	public void TooltipsShowGeneralAndTicketTips()
	{
		StartMenu();
		Run("call Tip SetTip Hello");
		Assert.Contains("TipMessage: \"Hello\"", Run("show Tip"));
		Run("click ChallengeEntry1");
		Run("call Challenge0 SendRewardsData");
		Run("call ChallengeRewards SendTip 3");
		Assert.Contains("TicketTipMessage: \"NEW FIGHTER TICKET\nDrop it", Run("show Tip"));
		Run("call SurvivalPanel CheckOrSetRewards");
		Run("call SurvivalPanel SendTip 11");
		Assert.Contains("TipMessage: \"Exp Book VI: use it", Run("show Tip"));
	}

	[Fact]
	public void ConsumablesPanelHasOneIconPerOwnedItem()
	{
		StartMenu();
		// A new profile owns items 0 and 4, hence two icons. Giving 2 of item 8 adds a third, the
		// energy item, carrying that amount.
		Assert.Equal(2, Host.FindAll("Consumible(Clone)").Count);
		DataSaver.Inventory[8] = 2;
		Run("call Consumables ResetItems");
		string shown = Run("show Consumables");
		foreach (string s in new[] { "[Item0]", "[Item4]", "[Item8]" })
			Assert.Contains(s, shown);
		DragHandeler energy = Host.FindAll("Consumible(Clone)")[2].GetComponent<DragHandeler>();
		Assert.True(energy.isEnergy);
		Assert.Equal(2, energy.amount);
	}

	[Fact]
	public void FightButtonShowsLoadingAndAsksForFightScene()
	{
		StartMenu();
		Run("click FightButton");
		Assert.Contains("LOADING...", Run("show LoadingScreen"));
		// The SceneManager stub records only the scene name asked for.
		Assert.Equal("TrainingRoom", SceneManager.LastLoadedScene);
	}

	[Fact]
	public void RateGameOpensStorePage()
	{
		StartMenu();
		Run("call Menu RateGame");
		Assert.EndsWith("address opened: https://play.google.com/store/apps/details?id=YOUR_APP_ID", Run("show"));
	}
}
