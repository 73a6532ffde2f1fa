/*
 * Drives game scenes through the GameTest helpers and checks edge rules: garage arrow bounds, coin
 * thresholds for buying and unlocking, locked levels, skipping the store, timer expiry and health
 * failure. Tests seed PlayerPrefs or manager fields, start a scene or level, then read scene
 * objects, static GameEnums state and captured output.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests : GameTest
{
	[Fact]
	public void GarageArrowsStopAtBothEndsAndBuyingNeedsTheCoins()
	{
		Start("TrainSelection");
		Garage("leftArrow");
		Assert.Equal(0, GameEnums.i_CurrentTrainSelected);
		// Six right clicks from index 0 would pass the last index, so landing on 5 shows the arrow
		// stops there.
		for (int i = 0; i < 6; i++) Garage("rightArrow");
		Assert.Equal(5, GameEnums.i_CurrentTrainSelected);
		Assert.True(Active("Tank5") && !Active("Tank4"));
		Assert.False(Active("rightArrow"));
		GameManager.instance.totalCoins = 49999;
		Garage("buyBtn");
		Assert.True(Active("NEC"));
		Assert.Equal(49999, GameManager.instance.totalCoins);
		Assert.NotEqual("1", GameManager.instance.TRAINS[5]);
		Assert.True(Active("buyBtn"));
	}

	[Fact]
	public void LockedLevelIsIgnored()
	{
		Start("LevelSelection");
		// The click is expected to be ignored, and the two-second wait gives any scene load time
		// to show up.
		Click("LevelSelection", "OnLevelClick", 2);
		Wait(2);
		Assert.Equal("LevelSelection", Scene);
		Assert.Equal(0, GameEnums.iCurrentLevel);
	}

	[Fact]
	public void UnlockAllNeedsMoreThan100000Coins()
	{
		// Exactly 100000 coins must not be enough, so nothing unlocks and no coins are spent.
		PlayerPrefs.SetInt(GameEnums.TotalCoins, 100000);
		Start("LevelSelection");
		Click("LevelSelection", "UnlockALLLevels");
		Assert.Equal(1, PlayerPrefs.GetInt(GameEnums.sTotalUnlockedLevels));
		Assert.Equal(100000, GameManager.instance.totalCoins);
		Assert.Equal("locked", Get<Image>("LevelButton2").sprite.name);
	}

	[Fact]
	public void LevelStoreIsSkippedOnceAllIsBought()
	{
		PlayerPrefs.SetInt(GameEnums.NoAdsDone, 1);
		PlayerPrefs.SetInt(GameEnums.sTotalUnlockedLevels, 10);
		PlayerPrefs.SetInt(GameEnums.PageCount_LevelSelection, 1);
		Start("LevelSelection");
		// The 4.5-second wait runs past the point where the store would otherwise appear.
		Wait(4.5f);
		Assert.Contains("All purchase done", Output);
		Assert.Equal(0f, Scale("LevelStore"));
	}

	[Fact]
	public void TimerTicksInTheLastTenSecondsThenTheLevelFails()
	{
		Level(2);
		// With 12 seconds set, ticking should begin only in the last ten, so there is none at one
		// second and one by 3.5 seconds. By 12.5 seconds the time has run out.
		GameManger.instance.LevelTime = 12;
		Wait(1);
		Assert.DoesNotContain("plays timerTick", Output);
		Wait(2.5f);
		Assert.Equal(1, Count("plays timerTick"));
		Assert.False(Active("LevelFailedPage"));
		Wait(9);
		Assert.True(Count("plays timerTick") > 5);
		Assert.Contains("Timer OFF", Output);
		Assert.Equal(GameManger.GameState.levelFailedState, GameManger.instance.buttonClick);
		Assert.True(Active("LevelFailedPage"));
		Assert.Equal("levelFailed", Get<AudioSource>("Music").clip.name);
	}

	[Fact]
	public void HealthUnderATenthFailsTheLevel()
	{
		Level(2, tank: 1);
		Click("GameManger", "playerHealthBarStatus", 170);
		Assert.False(Active("LevelFailedPage"));
		Click("GameManger", "playerHealthBarStatus", 20);
		// After 190 damage in total, the bar sits at 0.05, which is under a tenth.
		Assert.Equal(0.05f, Get<Image>("HealthBar").fillAmount, 3);
		Assert.True(Active("LevelFailedPage"));
		// Later hits fail it no more.
		Click("GameManger", "playerHealthBarStatus", 5);
		// Single counts show the ad and fail music fire once despite the third hit.
		Assert.Equal(1, Count("Android: ShowAD"));
		Assert.Equal(1, Count("plays levelFailed"));
	}

	[Fact]
	public void FailedLevelAboveTwoShowsTheUpgradePopUpFirst()
	{
		Level(3);
		Enemy("Enemy1").enemyHelathBar("airForce");
		Click("GameManger", "showLevelFailPopUp");
		Assert.True(Active("UpgradePopUp") && !Active("LevelFailedPage"));
		Click("GameManger", "upgradePopUpNextBtn");
		Assert.True(Active("LevelFailedPage") && !Active("UpgradePopUp"));
		Assert.Equal(2, Count("Android: ShowAD"));
		// Six seconds lets the fail-page counters settle before their text is read.
		Wait(6);
		Assert.Equal("击败敌人 : 1", Get<Text>("LF_Kills").text);
		Assert.Equal("金币 : 50", Get<Text>("LF_Coins").text);
		Assert.Equal("总金币 : 50", Get<Text>("LF_Total").text);
		Click("GameManger", "upgradePopUpgradeBtn");
		Wait(0.02f);
		Assert.Equal("TrainSelection", Scene);
	}
}
