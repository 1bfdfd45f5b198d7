// One test for each of the jobs 1-12 of DESIGN.md, run through the scene the example builds.
using System;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds the menu with StartMenu and drives it with typed commands through Run. It then
/// checks the printed Name: "text" lines or the DataSaver statics.
/// </summary>
public class MenuJobTests : MenuTest
{
	/// <summary>
	/// Being expression-bodied, it reads DataSaver.GeneralInfo again at every use, so after a
	/// Relaunch or reload it sees the newly loaded profile.
	/// </summary>
	static DataSaver.GeneralInfoClass Info => DataSaver.GeneralInfo;

	/// <summary>A later launch: the statics are gone, only the save file is left.</summary>
	internal static void Relaunch()
	{
		// Unlike the MenuTest constructor, this keeps GAME_SAVE_DIR and the save folder, so
		// StartMenu finds the file written earlier in the same test.
		Host.Reset();
		DataSaver.notFirstTime = false;
		DataSaver.GeneralInfo = null;
		DataSaver.Inventory = new int[40];
		StartMenu();
	}

	/// <summary>Runs a command that must come back at once (a catch-up loop that ends).</summary>
	internal static void Quickly(string line)
	{
		// The command runs on a pool thread, so one that never returns fails after ten seconds
		// instead of hanging the run; the task is not cancelled and keeps running.
		Task t = Task.Run(() => Run(line));
		Assert.True(t.Wait(TimeSpan.FromSeconds(10)), line + " did not return");
	}

	[Fact]
	public void Job01_ProfileCreatedThenLoaded()
	{
		StartMenu();
		// The same 200 coins after Relaunch shows the collected bonus went through the save file.
		Run("call TimeReward CollectReward");
		Assert.Equal("Coins: \"200\"", Run("show Coins"));
		Relaunch();
		Assert.Equal("Coins: \"200\"", Run("show Coins"));
	}

	[Fact]
	public void Job02_GameModeChosen()
	{
		StartMenu();
		Run("call Menu SetGameMode 1");
		Assert.Equal(DataSaver.GameModes.ChallengeMode, DataSaver.SelectedGameMode);
	}

	[Fact]
	public void Job03_MenuStartAndReturnFromStory()
	{
		StartMenu();
		string top = Run("show TopBar");
		Assert.Contains("PlayerLevel: \"LEVEL 1\"", top);
		Assert.Contains("PlayerExp: \"0/100\"", top);
		Assert.Contains("TicketNotification: \"!\"", top);
		Assert.Contains("ChallengeModeLock", Run("show ModeButtons"));
		Assert.Equal("DialogLine0: \"WHY ARE WE HERE?\"", Run("show DialogLine0"));
		Assert.Contains("FighterCard0Icon: [FighterSmall0]\nFighterBorder(Clone): [Frame1]", Run("show FighterCard0"));

		Info.TutPhase = 3;
		DataSaver.SaveData();
		DataSaver.SelectedGameMode = DataSaver.GameModes.StoryMode;
		DataSaver.giveStoryReward = true;
		Run("reload");
		Assert.Equal("RewardsTitle: \"FIGHT REWARDS\"", Run("show RewardsTitle"));
		Assert.Contains("Reward2", Run("show RewardZone"));
	}

	[Fact]
	public void Job04_ItemShop()
	{
		StartMenu();
		// Worked purchase: Small Potion is 50 coins and ChangeAmount true raises the amount to 2.
		// So 120 - 100 leaves 20 coins, and the 5 starting health items become 7.
		Info.Coins = 120;
		Info.Diamonds = 15;
		Run("call Menu StartItemBuyProcess 0");
		Run("call Menu ChangeAmount true");
		Run("click BuyButton");
		Assert.Contains("2 'Small Potion'", Run("show NMessageDetails"));
		Assert.Equal("Coins: \"20\"", Run("show Coins"));
		Assert.Contains("HealthItems: \"7\"", Run("show Inventory"));

		// Item 27, a ticket, is paid in diamonds: 15 drops to 5, and the 3 starting tickets become
		// 4 ticket objects.
		Run("call Menu StartItemBuyProcess 27");
		Run("call Menu BuyProcess");
		Assert.Equal(5, Info.Diamonds);
		Assert.Equal(4, Host.FindAll("Ticket(Clone)").Count);

		Info.Coins = 100;
		Info.Diamonds = 40;
		Run("call Menu StartItemBuyProcess 9");
		Run("click BuyButton");
		Run("call Menu StartItemBuyProcess 14");
		Run("click PlusButton");
		Run("click BuyButton");
		Assert.Contains("ExpItems: \"2\"\nEnergyItems: \"1\"", Run("show Inventory"));
		Assert.Contains("ShopExpItems: \"2\"\nShopEnergyItems: \"1\"", Run("show Shop"));
	}

	[Fact]
	public void Job05_RenameFreeThenPaid()
	{
		StartMenu();
		Run("call Menu ChangeNameClicked");
		Assert.Equal("ChangeNameCost: \"FREE (first time only)\"", Run("show ChangeNameCost"));
		Run("call ChangeNameInput text Bob");
		Run("call Menu ChangeNameConfirmed");
		Assert.Equal("PlayerName: \"Bob\"", Run("show PlayerName"));
		Run("call Menu ChangeNameClicked");
		Assert.Equal("ChangeNameCost: \"50\"", Run("show ChangeNameCost"));
	}

	[Fact]
	public void Job06_PictureChanged()
	{
		StartMenu();
		Run("call Menu ChangePicture 1");
		Assert.Equal("PlayerImage: [Picture1]", Run("show PlayerImage"));
	}

	[Fact]
	public void Job07_AchievementCollected()
	{
		StartMenu();
		Run("call Menu AchievementDataUpdate 4");
		Assert.Contains("AchievementTitle: \"COLLECTOR\"", Run("show Achievements"));
		Run("click AchievCollect");
		Assert.Equal("Diamonds: \"10\"", Run("show Diamonds"));
	}

	[Fact]
	public void Job08_SoundAndMusicVolume()
	{
		StartMenu();
		// A slider's value runs its listeners when it changes. The sound volume only shows up when
		// SfxManager plays a sound and passes the scale to the AudioSource.
		Run("call SoundsSlider value 0.5");
		Run("call MusicSlider value 0.3");
		Assert.Equal("Music: volume 0.3", Run("show Music"));
		Run("call Menu SaveData");
		Run("reload");
		Assert.Equal("Music: volume 0.3", Run("show Music"));
		Get<SfxManager>("Main Camera").PlayDesiredSound(2, 1f, false);
		Assert.Equal(0.5f, Get<AudioSource>("Main Camera").LastVolumeScale);
	}

	[Fact]
	public void Job09_RewardsCollected()
	{
		StartMenu();
		// The waits let the rewards window open and the collection finish. Health items then total
		// 6 (from 5), items 5 and 9 hold 1 each, and tickets go from 3 to 4.
		Run("call Menu StartLevelRewards");
		Run("wait 1");
		Run("click CollectButton");
		Run("wait 3");
		Assert.Equal(new[] { 6, 1, 1, 4 }, new[] { DataSaver.Inventory[0] + DataSaver.Inventory[1], DataSaver.Inventory[5], DataSaver.Inventory[9], DataSaver.Inventory[27] });

		// Above 60 frames a second the fade ends before the reward's 0.3 s wait.
		Application.targetFrameRate = 120;
		Run("call Menu GetStoryRewards 0 true FIGHT REWARDS");
		Run("wait 1");
		Run("click CollectButton");
		Run("wait 3");
		Assert.True(Info.PlayerExp > 0 && Info.Coins > 0 && Info.Diamonds > 0);
	}

	[Fact]
	public void Job10_SurvivalAndChallengeCatchUp()
	{
		StartMenu();
		// Worked catch-up: a loss 2 days 5 hours old is expected to end 5 hours old. Challenge 1's
		// 25-hour stamp ends 1 hour old with its progress reset, so whole days are dropped.
		Info.SurvivalLostAt = DateTime.Now - new TimeSpan(2, 5, 0, 0);
		DataSaver.SurvivalFight = 7;
		DataSaver.ChallangesInfo.ChallangeProgress[1] = 4;
		DataSaver.ChallangesInfo.ChallangeOldDate[1] = DateTime.Now.AddHours(-25);
		Quickly("call Menu StartStamp");
		Assert.InRange((DateTime.Now - Info.SurvivalLostAt).TotalHours, 4.99, 5.01);
		Assert.Equal(0, DataSaver.SurvivalFight);
		Assert.Equal(0, DataSaver.ChallangesInfo.ChallangeProgress[1]);
		Assert.InRange((DateTime.Now - DataSaver.ChallangesInfo.ChallangeOldDate[1]).TotalHours, 0.99, 1.01);

		// A loss one hour old shows 22:59 and some seconds: a day, less the hour and the moment
		// since.
		Info.SurvivalLost = true;
		Info.SurvivalLostAt = DateTime.Now.AddHours(-1);
		Run("wait 0.1");
		Assert.StartsWith("SurvivalTime: \"22:59:", Run("show SurvivalTime"));
	}

	[Fact]
	public void Job11_ThreeHourBonus()
	{
		StartMenu();
		// On a new profile the bonus is ready at once; collecting gives 200 coins and restarts the
		// clock just under three hours.
		Run("call TimeReward StartStamp");
		Assert.Equal("TimeRewardClock: \"COLLECT\"", Run("show TimeRewardClock"));
		Run("click TimeRewardButton");
		Assert.Equal("Coins: \"200\"", Run("show Coins"));
		Assert.StartsWith("TimeRewardClock: \"02:59:", Run("show TimeRewardClock"));
	}

	[Fact]
	public void Job12_FighterEnergyTimer()
	{
		StartMenu();
		// One second after fighter 0 loses energy, its clock reads 29:59 and its bar is expected
		// at 0.93.
		Run("call Menu EnergyRemoval 0");
		Run("call EnergyTimer StartStamp 0");
		Run("wait 1");
		Assert.Equal("EnergyClock: \"29:59\"\nEnergyBar: [EnergyBar] fill 0.93", Run("show EnergyTimer"));
	}
}
