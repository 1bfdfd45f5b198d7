// Inspector data of the menu scene in its plainest working form: fighters, shop items, ticket
// classes, levels, achievements, pictures, stages and challenge ladders.
using UnityEngine;

public static partial class MenuScene
{
	public const int FighterCount = 28;
	public const int ItemCount = 33;

	/// <summary>27 and 26 are the tutorial's opening fight (Nessi against Ronualdo).</summary>
	static readonly string[] FighterNames = {
		"Akira", "Bruno", "Carmen", "Dario", "Elena", "Fabio", "Greta", "Hugo", "Iris", "Jonas",
		"Kira", "Leon", "Mara", "Nico", "Olga", "Pablo", "Quinn", "Rosa", "Sven", "Tara",
		"Ugo", "Vera", "Wolf", "Xena", "Yuri", "Zoe", "Ronualdo", "Nessi" };

	/// <summary>Shop item groups: 0-3 HP, 4-7 revival, 8-11 energy (coins), 12-17 experience,
	/// 18-26 power-ups, 27-32 tickets (diamonds).</summary>
	static readonly string[] ItemNames = {
		"Small Potion", "Potion", "Big Potion", "Mega Potion",
		"Small Revival", "Revival", "Big Revival", "Mega Revival",
		"Small Energy", "Energy", "Big Energy", "Mega Energy",
		"Exp Book I", "Exp Book II", "Exp Book III", "Exp Book IV", "Exp Book V", "Exp Book VI",
		"Attack Up I", "Attack Up II", "Attack Up III", "Defense Up I", "Defense Up II", "Defense Up III",
		"Speed Up I", "Speed Up II", "Speed Up III",
		"New Fighter Ticket", "Silver Ticket", "Gold Ticket", "Diamond Ticket", "Epic Ticket", "Legendary Ticket" };

	static readonly string[] TicketWords = { "NEW FIGHTER", "SILVER", "GOLD", "DIAMOND", "EPIC", "LEGENDARY" };

	static readonly int[] ItemCosts = {
		50, 100, 200, 400,
		100, 200, 400, 800,
		50, 100, 200, 400,
		5, 10, 20, 40, 80, 160,
		5, 10, 20, 5, 10, 20, 5, 10, 20,
		10, 20, 40, 80, 150, 300 };

	static string[] ItemTexts()
	{
		string[] t = new string[ItemCount];
		for (int i = 0; i < ItemCount; i++)
			t[i] = ItemNames[i].ToUpperInvariant();
		return t;
	}

	static string[] ItemDescriptions()
	{
		string[] d = new string[ItemCount];
		for (int i = 0; i < 27; i++)
			d[i] = ItemNames[i] + ": use it on a fighter before a fight.";
		for (int j = 0; j < 6; j++)
			d[27 + j] = TicketWords[j] + " TICKET{0}Drop it on the prize wheel and spin for one of its 16 prizes.";
		return d;
	}

	/// <summary>
	/// Slot kinds: 0 diamonds, 1 coins, 2 HP (0-3), 3 revival (4 + 0-3), 4 energy (8 + 0-3),
	/// 5 experience (12 + 0-5), 6-9 fighters of 1-4 stars. Each class's slots add up to 16.
	/// </summary>
	static DefaultMenuFunctions.TicketData[] TicketClasses()
	{
		int[][] slots = {
			new[] { 1, 3, 3, 1, 1, 1, 6, 0, 0, 0 },
			new[] { 2, 3, 3, 2, 2, 1, 2, 1, 0, 0 },
			new[] { 2, 3, 2, 2, 2, 2, 1, 1, 1, 0 },
			new[] { 3, 2, 2, 2, 2, 2, 1, 1, 1, 0 },
			new[] { 3, 2, 1, 2, 2, 2, 1, 1, 1, 1 },
			new[] { 4, 2, 0, 1, 2, 3, 1, 1, 1, 1 } };
		DefaultMenuFunctions.TicketData[] data = new DefaultMenuFunctions.TicketData[6];
		for (int j = 0; j < 6; j++)
		{
			data[j] = new DefaultMenuFunctions.TicketData();
			data[j].OcuppingSlots = slots[j];
			// Random.Range(min, max) with ints excludes max.
			data[j].ItemMinGrade = new[] { 1 + 2 * j, 50 + 50 * j, 0, 0, 0, 0, 0, 0, 0, 0 };
			data[j].ItemMaxGrade = new[] { 6 + 5 * j, 200 + 200 * j, 4, 4, 4, 6, FighterCount, FighterCount, FighterCount, FighterCount };
		}
		return data;
	}

	/// <summary>Experience for each level step; the first is 0, so a new player is level 1.</summary>
	static int[] ExpTable()
	{
		int[] steps = { 0, 100, 200, 350, 500, 700, 950, 1250, 1600, 2000, 2500, 3100, 3800, 4600, 5500,
			6500, 7600, 8800, 10100, 11500, 13000, 15000, 17500, 20500, 24000, 28000, 32500, 37500, 43000, 1000000000 };
		return steps;
	}

	/// <summary>One entry per reachable level (0 to the table's length), each a list of item ids.</summary>
	static DefaultMenuFunctions.LevelRews[] LevelRewardTable(int levels)
	{
		DefaultMenuFunctions.LevelRews[] r = new DefaultMenuFunctions.LevelRews[levels + 1];
		for (int l = 0; l <= levels; l++)
		{
			r[l] = new DefaultMenuFunctions.LevelRews();
			r[l].Rewards = new[] { l % 4, 4 + l % 4, 8 + l % 4, 27 + System.Math.Min(l / 5, 5) };
		}
		return r;
	}

	static readonly string[] AchievementTitles = {
		"FIGHTER", "STORYTELLER", "CHALLENGER", "SURVIVOR", "COLLECTOR", "GOLDEN TEAM",
		"DIAMOND TEAM", "SHOPPER", "LUCKY", "VETERAN", "RICH", "TRAINER" };
	static readonly string[] AchievementWhat = {
		"fights won", "chapters finished", "challenges completed", "survival rounds", "fighters unlocked", "three-star fighters",
		"four-star fighters", "items bought", "prizes won", "player level", "coins earned", "fighters trained" };
	/// <summary>Achievement 4 (fighters unlocked, 4 at start) can be collected on a new profile.</summary>
	static readonly int[][] AchievementReqs = {
		new[] { 1, 10, 50 }, new[] { 1, 3, 6 }, new[] { 1, 5, 20 }, new[] { 5, 25, 75 },
		new[] { 4, 10, 20 }, new[] { 1, 5, 10 }, new[] { 1, 3, 5 }, new[] { 1, 10, 50 },
		new[] { 1, 10, 50 }, new[] { 2, 5, 10 }, new[] { 1000, 10000, 100000 }, new[] { 1, 10, 28 } };

	static DefaultMenuFunctions.AchievementsReqs[] Achievements()
	{
		DefaultMenuFunctions.AchievementsReqs[] a = new DefaultMenuFunctions.AchievementsReqs[12];
		for (int i = 0; i < 12; i++)
		{
			a[i] = new DefaultMenuFunctions.AchievementsReqs();
			a[i].Reqs = AchievementReqs[i];
			a[i].Rews = new[] { 10, 25, 50 };
		}
		return a;
	}

	/// <summary>Levels for the 15 profile pictures; picture 0 (and 1) from the start.</summary>
	static readonly int[] PictureLevels = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 12, 14, 16, 18 };

	/// <summary>Left and right stage boundaries, one pair per stage.</summary>
	static readonly Vector2[] Stages = {
		new Vector2(-20, 20), new Vector2(-18, 18), new Vector2(-22, 22),
		new Vector2(-16, 16), new Vector2(-24, 24), new Vector2(-19, 19) };

	/// <summary>Challenge c's ladder: 10 fights and the boss (index 10), harder for later challenges.</summary>
	static void Ladder(ChallangeData ch, int c)
	{
		ch.Enemies = new int[11];
		ch.Stars = new int[11];
		ch.Prestige = new int[11];
		ch.Levels = new int[11];
		for (int i = 0; i < 11; i++)
		{
			ch.Stars[i] = System.Math.Min(4, 1 + (c + i) / 4);
			ch.Prestige[i] = 1 + i % 3;
			ch.Levels[i] = i;
		}
	}
}
