// The rules and branches that play rests on and that the play tests do not take.
using UnityEngine;
using Xunit;

public class RuleTests
{
	/// <summary>
	/// A score of 2000 must leave gun 1 locked and the score unchanged, so a refused purchase
	/// charges nothing.
	/// </summary>
	[Fact]
	public void Gun_is_bought_only_with_a_score_above_its_cost()
	{
		Game.Install();
		Game.LevelPage(1);
		StaticVariables._scoreVal = 2000;
		MainMenu._menu._gunandLevels.PurchaseGun(1);
		Assert.Equal(0, MainMenu._menu._gunandLevels._unlockGuns[1]);
		Assert.Equal(2000, StaticVariables._scoreVal);
	}

	[Fact]
	public void Level_names_above_25_are_dropped()
	{
		Game.Install();
		Game.Do("wait 4");
		// A clicked name of 26 must start no level: after the waits the menu scene is still loaded
		// and the level number stays 0.
		ClickEventManager.CheckGUIClick("26", null);
		Game.Do("wait 4");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(0, StaticVariables._levelNumber);
	}

	[Fact]
	public void Settings_and_store_opened_from_the_gun_shop_return_to_it()
	{
		Game.Install();
		Game.LevelPage(1);
		// The settings and store pages are each opened from the gun shop, and each home button
		// must lead back to gun selection with the equip button still shown.
		Game.Do("click GUN SHOP", "wait 1", "click GUNSHOPSETTINGS", "wait 1");
		Assert.Equal(eGamePage.Settings, StaticVariables.mGamePage);
		Game.Do("click SETTINGS_HOME", "wait 1");
		Assert.Equal(eGamePage.GunSelection, StaticVariables.mGamePage);
		Game.Do("click STORE", "wait 1", "click STOREHOME", "wait 1");
		Assert.Equal(eGamePage.GunSelection, StaticVariables.mGamePage);
		Assert.True(Game.Shows("EQUIP0"));
	}

	[Fact]
	public void Two_reverse_calls_bring_a_moving_part_back()
	{
		Game.Install();
		MoveUIBase part = new GameObject("Part").AddComponent<MoveUIBase>();
		part._endPosition = new Vector3(1, 0, 0);
		part.CallStart();
		Game.Do("wait 1");
		// The part has reached its end at x 1 and now heads back, so x drops below 1 within 0.2
		// seconds.
		part.Reverse();
		Game.Do("wait 0.2");
		Assert.True(part.transform.localPosition.x < 1);
		part.Reverse();
		Game.Do("wait 1");
		// Exact equality at both ends means each pass must stop on its end point.
		Assert.Equal(1, part.transform.localPosition.x);
		part.Reverse();
		Game.Do("wait 1");
		Assert.Equal(0, part.transform.localPosition.x);
	}

	[Fact]
	public void Shot_kills_nobody_on_a_miss_while_reloading_on_the_dead_or_after_the_level()
	{
		Game.Install();
		PlayerPrefs.SetInt("UnlockedLevels1", 15);
		Game.Play(15);
		CharacterController target = Game.Character("Target"), woman = Game.Character("Woman");
		Game.Do("drag 0 30", "click BULLET");
		Game.Shoot(target);
		Assert.False(target._animationToPlay.dead);
		// Each wait of 2.1 seconds comes between two shots.
		Game.Do("wait 2.1");
		Game.Shoot(target);
		Assert.True(target._animationToPlay.dead);
		Game.Do("wait 2.1");
		Game.Shoot(target);
		// Shooting the dead target must not change the target count, which stays at 1.
		Assert.Equal(1, GameManager._manager.targetCountOnLevel);
		Game.Do("wait 2.1");
		// The target is fetched again by name for the shot that ends the level, after which the
		// woman must survive a shot.
		Game.Shoot(Game.Character("Target"));
		Game.Do("wait 2.1");
		Game.Shoot(woman);
		Assert.False(woman._animationToPlay.dead);
		Assert.Equal(GameManager.GameStatus.completed, GameManager._manager._status);
	}
}
