// Rules, branches and error paths that jobs 13-24 rest on.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenRuleTests : ScreenTest
{
	/// <summary>
	/// Rows: 1000 experience gives 1 star, tier 1, level 3 and 0/1500, while 2,000,000 reaches 4
	/// stars, tier 4, level 12 and shows Max.
	/// </summary>
	[Theory]
	[InlineData(1000, 1, 1, 3, "0/1500", "370", "3.7k")]
	[InlineData(40000, 1, 2, 3, "0/1500", "490", "4.9k")]
	[InlineData(120000, 2, 1, 2, "2000/3000", "920", "9.2k")]
	[InlineData(600000, 3, 1, 9, "24500/27000", "2.7k", "27k")]
	[InlineData(2000000, 4, 4, 12, "Max", "10k", "106k")]
	public void FighterRankComesFromTotalExperienceOnGainAndOnLoad(int exp, int stars, int tier, int level, string expText, string atk, string hp)
	{
		StartMenu();
		Run("call FighterLevels AddExp " + exp + " 0");
		string shown = Run("show FighterDetails");
		Assert.Contains("FighterExpText: \"" + expText + "\"", shown);
		Assert.Contains("FighterAtk: \"" + atk + "\"", shown);
		Assert.Contains("FighterHp: \"" + hp + "\"", shown);
		// These are copied before the reload, so the stats recomputed on load must equal those set
		// when the experience was gained.
		int[] stats = { MenuScene.Chars.actualAtk[0], MenuScene.Chars.actualHP[0] };
		Run("reload");
		CharactersMainData c = MenuScene.Chars;
		Assert.Equal(new[] { stars, tier, level }, new[] { c.baseStars[0], c.basePrestige[0], c.baseLevel[0] });
		Assert.Equal(stats, new[] { c.actualAtk[0], c.actualHP[0] });
	}

	/// <summary>
	/// HARD at 9000 but IMPOSSIBLE at 9036 puts that band edge within those 36 points. The icon
	/// name is the band in title case, for example Easy.
	/// </summary>
	[Theory]
	[InlineData(1800, "EASY")]
	[InlineData(5400, "NORMAL")]
	[InlineData(9000, "HARD")]
	[InlineData(9036, "IMPOSSIBLE")]
	public void DifficultyBandsFromEnemyToOwnHp(int enemyHp, string band)
	{
		StartMenu();
		Run("call Difficulty EnemyHp " + enemyHp);
		Run("call Difficulty UpdateDifficulty");
		string shown = Run("show Difficulty");
		Assert.Contains("DifficultyText: \"" + band + "\"", shown);
		Assert.Contains("DifficultyIcon: [" + band[0] + band.Substring(1).ToLowerInvariant() + "]", shown);
	}

	/// <summary>
	/// Messages with {0} go to the ticket box, with {0} turned into a line break, and the other box
	/// is hidden. In every row y 5 becomes 6; x -10 becomes -8, while 0 stays 0.
	/// </summary>
	[Theory]
	[InlineData("Hello there", 0f, "TipBox", "Hello there", 0f)]
	[InlineData("Hello there", -10f, "TipBox", "Hello there", -8f)]
	[InlineData("GOLD TICKET{0}Spin it", 0f, "TicketTipBox", "GOLD TICKET\nSpin it", 0f)]
	[InlineData("GOLD TICKET{0}Spin it", -10f, "TicketTipBox", "GOLD TICKET\nSpin it", -8f)]
	public void TipGoesToItsBoxBesideTheMouse(string message, float mouseX, string box, string text, float x)
	{
		StartMenu();
		Input.mousePosition = new Vector3(mouseX, 5, 0);
		Run("call Tip SetTip " + message);
		GameObject shown = Host.Find(box);
		Assert.False(Host.Find(box == "TipBox" ? "TicketTipBox" : "TipBox").activeSelf);
		Assert.Equal(text, shown.GetComponentInChildren<Text>().text);
		Assert.Equal(new Vector3(x, 6, 0), shown.transform.position);
	}

	/// <summary>
	/// 1500 shows as 1.5k, but 12800 and 12345 show as 12k with no decimal, and 999 stays as it is.
	/// At 4 stars the experience reads Max and AddExpButton is off.
	/// </summary>
	[Theory]
	[InlineData(1500, 12800, 1, "1.5k", "12k", "0/1000")]
	[InlineData(12345, 999, 4, "12k", "999", "Max")]
	public void FighterCardFormatsStatsAndCapsFourStars(int hp, int atk, int stars, string hpText, string atkText, string exp)
	{
		StartMenu();
		MenuScene.Chars.actualHP[0] = hp;
		MenuScene.Chars.actualAtk[0] = atk;
		MenuScene.Chars.baseStars[0] = stars;
		Run("call FighterCard0 Select");
		string shown = Run("show FighterDetails");
		Assert.Contains("FighterHp: \"" + hpText + "\"", shown);
		Assert.Contains("FighterAtk: \"" + atkText + "\"", shown);
		Assert.Contains("FighterExpText: \"" + exp + "\"", shown);
		Assert.Equal(stars < 4, Get<Button>("AddExpButton").interactable);
	}

	[Theory]
	[InlineData(2, 0, "Character used in STORY Mode")]
	[InlineData(7, 1, "Character used in CHALLENGE I")]
	[InlineData(12, 2, "Character used in CHALLENGE II")]
	[InlineData(17, 3, "Character used in CHALLENGE III")]
	[InlineData(22, 4, "Character used in CHALLENGE IV")]
	[InlineData(32, 5, "Character used in SURVIVAL")]
	[InlineData(7, 0, "")]
	[InlineData(27, 5, "")]
	public void BusyFighterIsGreyedOnlyByItsModesChosenTeam(int spot, int mode, string tip)
	{
		StartMenu();
		DataSaver.GeneralInfo.UsingChars[spot] = 1;
		DataSaver.GeneralInfo.TeamSelected[mode] = true;
		Run("call OwnedChars Reset");
		GameObject entry = Host.Find("1");
		// A greyed entry shows the tip in child 4, dims child 1 to red 0.3, stops dragging and
		// turns its button on.
		Assert.Equal(tip, entry.transform.GetChild(4).GetComponent<Text>().text);
		Assert.Equal(tip == "" ? 1f : 0.3f, entry.transform.GetChild(1).GetComponent<Image>().color.r);
		Assert.Equal(tip == "", entry.GetComponent<ItemDragScript>().enabled);
		Assert.Equal(tip != "", entry.GetComponent<Button>().enabled);
	}

	[Theory]
	[InlineData(0, "5", 0)]
	[InlineData(5, "10", 1)]
	[InlineData(10, "15", 2)]
	[InlineData(15, "20", 3)]
	[InlineData(20, "25", 4)]
	[InlineData(25, "35", 5)]
	[InlineData(35, "45", 6)]
	[InlineData(45, "55", 7)]
	[InlineData(55, "65", 8)]
	[InlineData(65, "75", 9)]
	[InlineData(75, "90", 10)]
	[InlineData(90, "105", 11)]
	[InlineData(105, "120", 12)]
	[InlineData(120, "135", 13)]
	[InlineData(135, "150", 14)]
	[InlineData(150, "", -1)]
	public void SurvivalCircleShowsTheNextMilestonesReward(int round, string milestone, int reward)
	{
		// Milestones fall every 5 rounds up to 25, every 10 up to 75 and every 15 up to 150, and
		// the circle shows the next one above the round. Past 150 the text is empty and nextReward
		// is 0.
		StartMenu();
		DataSaver.SurvivalFight = round;
		Run("call SurvivalPanel CheckOrSetRewards");
		Run("call SurvivalPanel CheckStartSurvival");
		SurvivalScript s = Get<SurvivalScript>("SurvivalPanel");
		Assert.Equal(milestone, s.CircleText.text);
		int item = reward < 0 ? 0 : DataSaver.SurvivalData.SurvivalRewards[reward];
		Assert.Equal(item, s.nextReward);
		if (reward >= 0)
			Assert.Equal("ItemSmall" + item, s.CircleItem.sprite.name);
	}

	[Theory]
	[InlineData(0, 5, "You have earned 1 REVIVAL item (REVIVAL)", 1)]
	[InlineData(1, 9, "You have earned 9 DIAMONDS", 9)]
	[InlineData(2, 10, "You have unlocked new Champion: \nKira", 118000)]
	public void WheelGrantsThePrizeOfEachKind(int kind, int value, string message, int granted)
	{
		// An object prize of item 5 adds one to Inventory[5], and a diamonds prize adds 9. A
		// 2-star champion prize of fighter 10 unlocks it in the save and in the live data and sets
		// its experience to 118000.
		StartMenu();
		SpinTicket(value, (t, i) => {
			t.isObject[i] = kind == 0;
			t.isDiamonds[i] = kind == 1;
			t.isChampion[i] = kind == 2;
			t.heroeStars[i] = 2;
		});
		Assert.Contains("\"" + message + "\"", Run("show PrizeMessage"));
		Assert.Equal(granted, new[] { DataSaver.Inventory[5], DataSaver.GeneralInfo.Diamonds, DataSaver.CharsData._currEXP[10] }[kind]);
		Assert.Equal(kind == 2, DataSaver.CharsData.unlockedChars[10] && MenuScene.Chars.Unlocked[10]);
	}

	[Theory]
	[InlineData(0, 0, "4.4k/4.4k")]
	[InlineData(5, 0, "40k / 40k")]
	[InlineData(0, 3900, "500 / 4400")]
	public void ChallengeEnemyHpUsesTheEnemysOwnBase(int progress, int hpTaken, string text)
	{
		// Every fight faces enemy 20, with (1000 + 50 × 20) × 2.2 = 4400 health. Progress 5 shows
		// 40k / 40k, and 3900 taken leaves 500 / 4400, written out in full.
		StartMenu();
		DataSaver.ChallangesInfo.ChallengesDataSet[0] = true;
		for (int i = 0; i < 11; i++)
			DataSaver.ChallangesInfo.ChallengeEnemies[0, i] = 20;
		DataSaver.ChallangesInfo.ChallangeProgress[0] = progress;
		DataSaver.CharsData._currHP_left_Enemy[1] = hpTaken;
		Run("click ChallengeEntry1");
		Run("call Challenge0 UpdateFightData");
		Assert.Contains("EnemyHp: \"" + text + "\"", Run("show EnemyHp"));
	}

	[Fact]
	public void ChallengeLadderAndRewardsAreGeneratedOnce()
	{
		StartMenu();
		Run("click ChallengeEntry1");
		// These are cloned so the comparison holds even if the live arrays were refilled in place.
		int[] enemies = (int[])Get<ChallangeData>("Challenge0").Enemies.Clone();
		int[,,] perFight = (int[,,])DataSaver.ChallangesInfo.Challange1PerFightRewards.Clone();
		Run("reload");
		Run("click ChallengeEntry1");
		Assert.Equal(enemies, Get<ChallangeData>("Challenge0").Enemies);
		Assert.Equal(perFight, DataSaver.ChallangesInfo.Challange1PerFightRewards);
	}

	[Fact]
	public void BoughtTicketsObjectsFallInTheirIdGroups()
	{
		StartMenu();
		// Twenty tickets follow the 3 a new profile owns, at children 3 to 22. Each must spread
		// its object prizes 3, 2, 2, 1 over ids 0-3, 4-7, 8-11 and 12-17.
		Run("call Tickets AddTickets 28 20");
		Transform tickets = Host.Find("Tickets").transform;
		for (int k = 3; k < 23; k++)
		{
			TicketDragScript t = tickets.GetChild(k).GetComponent<TicketDragScript>();
			int[] ids = Enumerable.Range(0, 16).Where(i => t.isObject[i]).Select(i => t.itemTypes[i]).ToArray();
			Assert.Equal(new[] { 3, 2, 2, 1 }, new[] { 0, 4, 8, 12 }.Select(g => ids.Count(id => id >= g && id < (g == 12 ? 18 : g + 4))));
		}
	}

	[Theory]
	[InlineData("TeamSlot3", false, false)]
	[InlineData("Slot#0", true, false)]
	[InlineData("Slot#1", false, true)]
	[InlineData("Canvas", false, false)]
	public void TeamSlotRefusesLockedOccupiedOrDisabledEntry(string slot, bool occupied, bool disabled)
	{
		// Fighter 1 must stay in OwnedChars when dropped past the three active slots, on an
		// occupied slot, with dragging off, or outside any slot.
		StartMenu();
		Run("call MenuScreens CallAnimationBool ChoseTeam");
		if (occupied)
			Run("drop 0 Slot#0");
		Host.Find("1").GetComponent<ItemDragScript>().enabled = !disabled;
		Run("drop 1 " + slot);
		Assert.Equal("OwnedChars", Host.Find("1").transform.parent.name);
	}

	[Fact]
	public void SurvivalLineUpIsRolledOnceAndKept()
	{
		StartMenu();
		// The line-up, with stars from 1 to 4, is rolled once and read back unchanged after the
		// reload.
		Run("call SurvivalEnemies SetEnemies");
		int[] chars = (int[])DataSaver.SurvivalData.CharInt.Clone();
		int[] stars = (int[])DataSaver.SurvivalData.Stars.Clone();
		Assert.All(stars, s => Assert.InRange(s, 1, 4));
		Run("reload");
		Run("call SurvivalEnemies SetEnemies");
		Assert.Equal(chars, DataSaver.SurvivalData.CharInt);
		Assert.Equal(stars, DataSaver.SurvivalData.Stars);
	}

	[Theory]
	[InlineData(DataSaver.GameModes.StoryMode, 0, 0)]
	[InlineData(DataSaver.GameModes.ChallengeMode, 2, 15)]
	[InlineData(DataSaver.GameModes.SurvivalMode, 0, 30)]
	public void TeamHeroesShowTheModesBlock(DataSaver.GameModes mode, int challenge, int first)
	{
		// Block starts: story 0, challenge 2 at 15, survival 30; the first two places of the block
		// are shown.
		StartMenu();
		DataSaver.SelectedGameMode = mode;
		DataSaver.ChallangeNumber = challenge;
		DataSaver.GeneralInfo.UsingChars[first] = 5;
		DataSaver.GeneralInfo.UsingChars[first + 1] = 6;
		Run("call TeamHeroes UpdateSlots");
		Assert.Equal("TeamHero0: [FighterSmall5]\nTeamHero1: [FighterSmall6]", Run("show TeamHeroes"));
	}
}
