// Rules, branches and error paths that jobs 1-12 rest on: the save file, the menu's level,
// shop, rename, picture and achievement rules, and the timers' catch-up.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

#pragma warning disable SYSLIB0011

public class MenuRuleTests : MenuTest
{
	static DataSaver.GeneralInfoClass Info => DataSaver.GeneralInfo;

	/// <summary>
	/// This is positive for past times. The tests compare it with 0.01-hour windows (36 seconds) to
	/// allow for the time a test takes.
	/// </summary>
	static double HoursAgo(DateTime t) => (DateTime.Now - t).TotalHours;

	[Fact]
	public void NewProfileDefaults()
	{
		StartMenu();
		// A new profile writes its save at once and starts with 5 health items, 1 of item 4 and 3
		// tickets. It also has four unlocked fighters, no team places used (-1), full volumes and
		// timers stamped now.
		Assert.True(File.Exists(Application.persistentDataPath + "/systemFileAZ.octo"));
		Assert.Equal(new[] { 5, 1, 3 }, new[] { DataSaver.Inventory[0], DataSaver.Inventory[4], DataSaver.Inventory[27] });
		Assert.Equal(4, DataSaver.CharsData.unlockedChars.Count(u => u));
		Assert.True(DataSaver.CharsData.unlockedChars[3]);
		Assert.All(Info.UsingChars, c => Assert.Equal(-1, c));
		Assert.Equal(3, Info.ActiveCharSlots);
		Assert.Equal(1f, Info.musicFX);
		Assert.Equal(1f, Info.soundsFX);
		Assert.InRange(HoursAgo(Info.SurvivalLostAt), 0, 0.01);
		Assert.All(DataSaver.ChallangesInfo.ChallangeOldDate, d => Assert.InRange(HoursAgo(d), 0, 0.01));
		Assert.All(DataSaver.ChallangesInfo.ChallengeEnemies.Cast<int>(), e => Assert.InRange(e, 0, 26));
	}

	[Fact]
	public void OldSaveLoadedBackGetsNewStoryRewards()
	{
		StartMenu();
		Info.PlayerName = "Kim";
		// A save with testbool false must come back with testbool true and the story reward flags
		// cleared, while the name and inventory survive.
		Info.testbool = false;
		Info.CollectedRewsStory[0, 0, 0] = true;
		DataSaver.Inventory[5] = 9;
		DataSaver.SaveData();
		MenuJobTests.Relaunch();
		Assert.Equal("PlayerName: \"Kim\"", Run("show PlayerName"));
		Assert.Equal(9, DataSaver.Inventory[5]);
		Assert.True(Info.testbool);
		Assert.False(Info.CollectedRewsStory[0, 0, 0]);
	}

	[Fact]
	public void ForeignTypeInSaveRefused()
	{
		// The file holds a List<string> in place of the profile. Commands.StartMenu is called
		// directly because the StartMenu helper would fail on the error this test expects.
		using (FileStream f = File.Create(Application.persistentDataPath + "/systemFileAZ.octo"))
			new BinaryFormatter().Serialize(f, new List<string> { "x" });
		Commands.StartMenu();
		Assert.IsType<SerializationException>(Host.Errors[0]);
	}

	[Theory]
	[InlineData(99, "LEVEL 1", "99/100")]
	[InlineData(300, "LEVEL 3", "0/350")]
	[InlineData(int.MaxValue, "LEVEL 30", "1147180997/1000000000")]
	public void PlayerLevelFromExpTable(int exp, string level, string bar)
	{
		StartMenu();
		// Worked rows: 99 stays level 1 at 99/100, and 300 is the start of level 3, shown as
		// 0/350. At int.MaxValue the level stops at 30.
		Info.PlayerExp = exp;
		Run("call Menu UpdateStartData");
		string top = Run("show TopBar");
		Assert.Contains("PlayerLevel: \"" + level + "\"", top);
		Assert.Contains("PlayerExp: \"" + bar + "\"", top);
	}

	/// <summary>Small Potion costs 50 coins; a diamond is worth 10 coins.</summary>
	[Theory]
	[InlineData(20, 31, 4)]
	[InlineData(13, 38, 4)]
	public void CoinShortfallOfferedForDiamonds(int coins, int offered, int price)
	{
		StartMenu();
		// With 20 coins, 30 are missing and 31 are offered; with 13, 37 are missing and 38 are
		// offered. Both cost 4 diamonds, the offer over 10 rounded up.
		Info.Coins = coins;
		Info.Diamonds = 10;
		Run("call Menu StartItemBuyProcess 0");
		Run("call Menu BuyProcess");
		Assert.Equal("GCWDetails: \"Do you want to convert " + price + " diamonds to " + offered + " coins?\"", Run("show GCWDetails"));
		Run("click ConvertButton");
		Assert.Equal(coins + offered, Info.Coins);
		Assert.Equal(10 - price, Info.Diamonds);
		Assert.False(Host.Find("GoldConversionWindow").activeSelf);
	}

	[Theory]
	[InlineData(27, "BuyProcess", 7)]
	[InlineData(3, "BuyProcess DoConversion", 38)]
	public void RefusedForWantOfDiamonds(int item, string steps, int missing)
	{
		StartMenu();
		// Item 27 costs 10 diamonds, so 3 leaves 7 missing, and item 3's conversion finds 38
		// missing. Either way, coins, diamonds and tickets stay unchanged.
		Info.Diamonds = 3;
		Run("call Menu StartItemBuyProcess " + item);
		foreach (string step in steps.Split(' '))
			Run("call Menu " + step);
		Assert.Equal("NMessageDetails: \"You need " + missing + " more diamonds to proceed with this purchase\"", Run("show NMessageDetails"));
		Assert.Equal(new[] { 0, 3, 3 }, new[] { Info.Coins, Info.Diamonds, DataSaver.Inventory[27] });
	}

	[Theory]
	[InlineData(false, 0, "Bob", 0, "You have succesfully changed your Player Name")]
	[InlineData(true, 60, "Bob", 10, "You have succesfully changed your Player Name")]
	[InlineData(true, 20, "Player", 20, "You need 30 more diamonds to change your player name")]
	public void Rename(bool renamedBefore, int diamonds, string name, int diamondsLeft, string message)
	{
		StartMenu();
		// A first rename is free, and a later one costs 50 diamonds, so 60 leaves 10. With 20
		// diamonds, the name stays Player and the message gives the 30 missing.
		Info.ChangedName = renamedBefore;
		Info.Diamonds = diamonds;
		Run("call ChangeNameInput text Bob");
		Run("call Menu ChangeNameConfirmed");
		Assert.Equal("PlayerName: \"" + name + "\"", Run("show PlayerName"));
		Assert.Equal(diamondsLeft, Info.Diamonds);
		Assert.Equal("MessageDetails: \"" + message + "\"", Run("show MessageDetails"));
	}

	[Fact]
	public void LockedPictureRefused()
	{
		StartMenu();
		Run("call Menu ChangePicture 5");
		Assert.Equal("MessageDetails: \"ICON LOCKED\n\nUnlock this picture at level 5\"", Run("show MessageDetails"));
		Assert.Equal("PlayerImage: [Picture0]", Run("show PlayerImage"));
	}

	[Fact]
	public void AchievementTierPaidOnce()
	{
		StartMenu();
		// Shown again after collecting, the achievement refuses the click, so diamonds stay at 10
		// and AchievementCollected[4] stays at 1.
		Run("call Menu AchievementDataUpdate 4");
		Run("click AchievCollect");
		Run("call Menu AchievementDataUpdate 4");
		Assert.Equal("AchievCollect can't be clicked now", Run("click AchievCollect"));
		Assert.Equal(10, Info.Diamonds);
		Assert.Equal(1, Info.AchievementCollected[4]);
	}

	[Theory]
	[InlineData(9, "+1900")]
	[InlineData(12, "+2120")]
	public void TimeBonusByLevel(int level, string bonus)
	{
		StartMenu();
		Info.PlayerLevel = level;
		// Saved and reloaded before reading: level 9 shows a 1900-coin bonus and level 12 shows
		// 2120.
		DataSaver.SaveData();
		Run("reload");
		Assert.Equal("TimeRewardCoins: \"" + bonus + "\"", Run("show TimeRewardCoins"));
	}

	[Fact]
	public void TimeBonusStartStampOnNewProfileReturnsWithBonusReady()
	{
		MenuScene.Build();
		MenuJobTests.Quickly("call TimeReward StartStamp");
		Assert.True(Info.RewardStarted);
		Run("wait 0.1");
		Assert.Equal("TimeRewardClock: \"COLLECT\"", Run("show TimeRewardClock"));
	}

	[Fact]
	public void MenuStartStampOnNewProfileReturns()
	{
		StartMenu();
		MenuJobTests.Quickly("call Menu StartStamp");
		Assert.InRange(HoursAgo(Info.SurvivalLostAt), 0, 0.01);
	}

	[Theory]
	[InlineData(0, "CHALLENGE I")]
	[InlineData(3, "CHALLENGE IV")]
	public void ChallengeCountdownEndStampsDate(int c, string label)
	{
		StartMenu();
		// Within 0.1 s the expired countdown restamps the date and resets progress and the set-up
		// flag. The label falls back to the challenge's name, numbered c + 1 in Roman numerals.
		DataSaver.ChallangesInfo.ChallangeProgress[c] = 11;
		DataSaver.ChallangesInfo.ChallangeOldDate[c] = DateTime.Now.AddHours(-25);
		DataSaver.ChallangesInfo.ChallengesDataSet[c] = true;
		Run("wait 0.1");
		Assert.InRange(HoursAgo(DataSaver.ChallangesInfo.ChallangeOldDate[c]), 0, 0.01);
		Assert.Equal(0, DataSaver.ChallangesInfo.ChallangeProgress[c]);
		Assert.False(DataSaver.ChallangesInfo.ChallengesDataSet[c]);
		Assert.Equal("ChallengeTime" + c + ": \"" + label + "\"", Run("show ChallengeTime" + c));
	}

	[Theory]
	[InlineData(false, 2, false, 2)]
	[InlineData(false, 7, true, 0)]
	[InlineData(true, 7, true, 0)]
	public void TimeBonusCatchUp(bool ready, int hoursAgo, bool readyAfter, int hoursAgoAfter)
	{
		StartMenu();
		Info.RewardStarted = ready;
		Info.RewardTimer = DateTime.Now.AddHours(-hoursAgo);
		MenuJobTests.Quickly("call TimeReward StartStamp");
		Assert.Equal(readyAfter, Info.RewardStarted);
		Assert.InRange(HoursAgo(Info.RewardTimer), hoursAgoAfter, hoursAgoAfter + 0.01);
	}
}
