// One test for each thing the game does, played as the example plays it: clicks, keys and frames.
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// Each test drives the game from a fresh install through the Game helpers, using clicks, keys,
/// drags and waits, and then checks scene names, static game state, saved PlayerPrefs and the
/// buttons and texts the game lists. The tests share static state and one prefs file, so each one
/// begins with Game.Install, and the assembly runs them one at a time. Game.Shows and Game.Look
/// empty the printed-output buffer, so any check of Game.Printed has to come before them.
/// </summary>
public class PlayTests
{
	[Fact]
	public void Start_types_its_dots_and_loads_the_menu_after_three_seconds()
	{
		Game.Install();
		// Waiting 2.9 seconds and then 0.2 more brackets the three-second mark: the scene is still
		// Loading just before it and Menu just after it.
		Game.Do("wait 2.9");
		Assert.Contains("texts: .", Game.Look());
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.True(Advertisement.isInitialized);
		Game.Do("wait 0.2");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Menu_pages_open_and_go_back()
	{
		Game.Install();
		Game.Do("wait 4", "click PLAY", "wait 1");
		Assert.Equal(eGamePage.ThemeSelection, StaticVariables.mGamePage);
		Assert.True(Game.Shows("T 1"));
		Game.Do("click THEME_NEXT");
		Assert.True(Game.Shows("T 2"));
		// Two steps back from theme 2 are expected to show theme 3, so the theme pages wrap around
		// past theme 1.
		Game.Do("click THEME_PRE", "click THEME_PRE");
		Assert.True(Game.Shows("T 3"));
		Game.Do("click THEME_BACK", "wait 1", "click SETTINGS", "wait 1");
		Assert.Equal(eGamePage.Settings, StaticVariables.mGamePage);
		Game.Do("click SETTINGS_HOME", "wait 1", "click STORE", "wait 1");
		Assert.Equal(eGamePage.Store, StaticVariables.mGamePage);
		Game.Do("click STOREHOME", "wait 1", "click MOREGAMES");
		Assert.Equal(eGamePage.Title, StaticVariables.mGamePage);
		// Printed is read before Shows, because Shows would clear the buffer that holds the More
		// Games line.
		Assert.Contains("More Games", Game.Printed());
		Assert.True(Game.Shows("PLAY"));
	}

	[Fact]
	public void Sound_button_mutes_in_the_settings_and_on_the_pause_screen()
	{
		Game.Install();
		Game.Do("wait 4", "click SETTINGS", "wait 1", "click SOUND");
		Assert.True(StaticVariables.soundOff);
		Assert.Equal("sound off", GameObject.Find("SOUND").guiTexture.texture.name);
		Assert.True(SoundManager._soundManager._music.mute);
		Game.Do("click SETTINGS_HOME", "wait 1", "click PLAY", "wait 1", "click T 1", "wait 1", "click 1", "wait 4");
		// The sound turned off in the menu carries into the level, whose playArea clip is printed
		// as muted.
		Assert.Contains("[sound] playArea (muted)", Game.Printed());
		Game.Do("click START", "click PAUSE", "click SOUND");
		Assert.False(StaticVariables.soundOff);
		Assert.Equal("sound on", GameObject.Find("SOUND").guiTexture.texture.name);
		Assert.False(SoundManager._soundManager._music.mute);
	}

	[Fact]
	public void Tilt_turns_the_view_by_the_accelerometer_instead_of_the_drag()
	{
		Game.Install();
		Game.Do("wait 4", "click TILT");
		Assert.True(StaticVariables.tilting);
		Assert.Equal("tilt on", GameObject.Find("TILT").guiTexture.texture.name);
		Game.Do("click PLAY", "wait 1", "click T 1", "wait 1", "click 1", "wait 4", "click START", "drag 30 0");
		// With tilt on, a 30-unit drag leaves the view facing straight ahead (forward.x is 0 to
		// three places), and the accelerometer value then turns it toward positive x.
		Assert.Equal(0, Camera.main.transform.forward.x, 3);
		Game.Do("tilt 0.5 0", "wait 1");
		Assert.True(Camera.main.transform.forward.x > 0.4f);
	}

	[Fact]
	public void Themes_open_their_unlocked_levels_and_the_unlock_all_panel_every_third_visit()
	{
		Game.Install();
		// Three levels of theme 2 are saved as unlocked before the menu reads them, so buttons 1
		// to 3 show and button 4 does not.
		PlayerPrefs.SetInt("UnlockedLevels2", 3);
		Game.LevelPage(2);
		Assert.Equal(eGamePage.LevelSelection, StaticVariables.mGamePage);
		Assert.True(Game.Shows("3"));
		Assert.False(Game.Shows("4"));
		Assert.False(Game.Shows("CLOSEALLLEVLSUNLOCK"));
		Game.Do("click MISSIONS_BACK", "wait 1", "click THEME_PRE", "click T 1", "wait 1");
		Assert.True(Game.Shows("1"));
		Assert.False(Game.Shows("2"));
		Game.Do("click MISSIONS_BACK", "wait 1", "click T 1", "wait 1");
		// This is the third level page opened since install (theme 2, then theme 1 twice), and it
		// is the first one to show the unlock-all panel.
		Assert.True(Game.Shows("CLOSEALLLEVLSUNLOCK"));
		Game.Do("click CLOSEALLLEVLSUNLOCK", "wait 1");
		Assert.False(Game.Shows("CLOSEALLLEVLSUNLOCK"));
		// Clicking UnlockAllLevels brings the panel back after it was closed.
		Game.Do("click UnlockAllLevels", "wait 1");
		Assert.True(Game.Shows("CLOSEALLLEVLSUNLOCK"));
	}

	[Fact]
	public void Gun_shop_buys_and_equips_a_gun()
	{
		Game.Install();
		// With 3000 saved, buying gun 1 leaves 1000, so gun 1 costs 2000. The saved gun list then
		// marks guns 0 and 1 as owned, with one underscore-separated flag per gun.
		PlayerPrefs.SetInt("ScoreVal", 3000);
		Game.LevelPage(1);
		Game.Do("click GUN SHOP", "wait 1");
		Assert.Equal(eGamePage.GunSelection, StaticVariables.mGamePage);
		Assert.False(Game.Shows("EQUIP1"));
		Game.Do("click BUY1", "wait 1");
		Assert.Equal(1000, PlayerPrefs.GetInt("ScoreVal"));
		Assert.Equal("1_1_0_0_0_0_0_0_0_0", PlayerPrefs.GetString("UnlockedGuns"));
		// Equipping a gun saves the selection and returns to the level page instead of staying in
		// the shop.
		Game.Do("click EQUIP1", "wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedGunNumber"));
		Assert.Equal(eGamePage.LevelSelection, StaticVariables.mGamePage);
		Game.Do("click GUN SHOP", "wait 1", "click GUNS_BACK", "wait 1");
		Assert.True(Game.Shows("GUN SHOP"));
	}

	[Fact]
	public void Level_opens_with_its_content_frozen_and_the_help_board_once()
	{
		Game.Install();
		PlayerPrefs.SetInt("UnlockedLevels1", 2);
		Game.LevelPage(1);
		Game.Do("click 2", "wait 4");
		Assert.Equal("Theme1", Application.loadedLevelName);
		// The texts are compared exactly, so the line breaks and the run of spaces in the hint are
		// part of what is checked.
		Assert.Equal("Theme 1\nShoot the man in the hat\n", GameManager._manager._description.text);
		Assert.Equal("Level : 2", GameManager._manager._LevelNo.text);
		Assert.Equal(1, GameManager._manager.targetCountOnLevel);
		Assert.Equal("Distance: 120m                 Wind: 2", GameManager._manager._hint.text);
		// Until START is clicked the level runs at time scale 0, and START stays hidden while the
		// help board is up.
		Assert.Equal(0, Time.timeScale);
		Assert.False(Game.Shows("START"));
		Game.Do("click HELPOK", "click START");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Game.Shows("BULLET"));
		// After the retry, START shows straight away, so the help board is expected only on the
		// level's first opening.
		Game.Do("click PAUSE", "click RETRY", "wait 4");
		Assert.True(Game.Shows("START"));
	}

	[Fact]
	public void Characters_walk_animate_dress_talk_hide_and_flee_on_S()
	{
		Game.Install();
		Game.Play(1);
		// Game.Character returns the first active, living character with that name.
		CharacterController target = Game.Character("Target"), man = Game.Character("Man");
		Vector3 start = target.transform.position;
		Assert.Contains("[sound] conversation", Game.Printed());
		Game.Do("wait 1");
		// Within one second the target is expected to move more than 4 units from where it
		// started.
		Assert.True(Vector3.Distance(start, target.transform.position) > 4);
		Assert.True(target._animator.GetBool("Walk"));
		Assert.True(man._animator.GetBool("TalkingOnPhone"));
		ChracterElements dress = target.GetComponentInChildren<ChracterElements>();
		Assert.True(dress._hat.renderer.enabled);
		Assert.False(dress._gogle.renderer.enabled);
		Assert.NotEqual(0, GameObject.Find("Cover").transform.rotation.z);
		Game.Do("key S");
		Assert.True(man._animator.GetBool("SlowRun"));
		Assert.True(Game.Character("Woman")._animator.GetBool("SlowRun"));
	}

	[Fact]
	public void Shot_under_the_scope_kills_and_scares_those_within_15()
	{
		Game.Install();
		Game.Play(1);
		Game.Do("click ZOOM", "wait 1");
		// ZOOM narrows the field of view to 20, compared here to zero decimal places.
		Assert.Equal(20, Camera.main.fieldOfView, 0);
		CharacterController target = Game.Character("Target");
		Game.Shoot(target);
		Assert.True(target._animationToPlay.dead);
		Assert.NotNull(GameObject.Find("Blood(Clone)"));
		// The man counts as within 15 of the shot and runs, while the woman is not set running.
		Assert.True(Game.Character("Man")._animator.GetBool("SlowRun"));
		Assert.False(Game.Character("Woman")._animator.GetBool("SlowRun"));
	}

	[Fact]
	public void Win_unlocks_the_next_level_and_adds_the_reward()
	{
		Game.Install();
		Game.Play(1);
		Game.Shoot(Game.Character("Target"));
		// Right after the winning shot the camera's target field of view is 8, and the progress
		// and reward are saved 3.1 seconds later.
		Assert.Equal(8, CameraController._targetFieldOfView);
		Game.Do("wait 3.1");
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevels1"));
		Assert.Equal(3000, PlayerPrefs.GetInt("ScoreVal"));
		Assert.Contains("[sound] levelWin", Game.Printed());
		// The reward text and the ad come after four more seconds. The ad line is found in the
		// output printed since the levelWin check.
		Game.Do("wait 4");
		Assert.Equal("3000", GameManager._manager._missionReward.text);
		Assert.Contains("[ad] an ad was shown", Game.Printed());
		Assert.True(Game.Shows("N MISSION"));
	}

	[Fact]
	public void Last_level_wins_without_a_next_mission_and_stays_the_last()
	{
		Game.Install();
		PlayerPrefs.SetInt("UnlockedLevels1", 15);
		Game.Play(15);
		// Level 15 needs a second shot, and after the first Target dies, Game.Character skips it
		// and returns the next living one.
		Game.Shoot(Game.Character("Target"));
		Game.Do("wait 2.1");
		Game.Shoot(Game.Character("Target"));
		Game.Do("wait 4");
		Assert.Equal(GameManager.GameStatus.completed, GameManager._manager._status);
		Assert.False(Game.Shows("N MISSION"));
		// Past the last level, the unlock count stays 15 and NextLevel keeps the level number at
		// 15.
		Assert.Equal(15, PlayerPrefs.GetInt("UnlockedLevels1"));
		GameManager._manager.NextLevel();
		Assert.Equal(15, StaticVariables._levelNumber);
	}

	[Fact]
	public void Innocent_shot_fails_the_level_as_a_wrong_kill()
	{
		Game.Install();
		Game.Play(1);
		Game.Shoot(Game.Character("Man"));
		Game.Do("wait 2.1");
		Assert.Equal("YOU KILLED A WRONG GUY", GameManager._manager._levelFailText.text);
		Assert.Contains("[sound] levelFail", Game.Printed());
		Game.Do("wait 2");
		Assert.Contains("[ad] an ad was shown", Game.Printed());
		// After the wrong kill the game is frozen at time scale 0 with RETRY offered.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Game.Shows("RETRY"));
	}

	[Fact]
	public void Alerted_guard_fails_the_level_unless_dead_three_seconds_later()
	{
		Game.Install();
		PlayerPrefs.SetInt("UnlockedLevels1", 3);
		Game.Play(3);
		// S alerts the guard. At 2.9 seconds the level is still playing, and by 3.1 seconds it has
		// failed.
		Game.Do("key S", "wait 2.9");
		Assert.Equal(GameManager.GameStatus.playing, GameManager._manager._status);
		Game.Do("wait 0.2");
		Assert.Equal("YOU MISSED YOUR OPPORTUNITY", GameManager._manager._levelFailText.text);
	}

	[Fact]
	public void Pause_resumes_retries_and_goes_home()
	{
		Game.Install();
		Game.Play(1);
		Game.Do("click PAUSE");
		// PAUSE toggles: the first click freezes time and the second restores it.
		Assert.Equal(0, Time.timeScale);
		Game.Do("click PAUSE");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Game.Shows("BULLET"));
		Game.Do("click PAUSE", "click RETRY", "wait 4");
		Assert.Equal("Theme1", Application.loadedLevelName);
		Game.Do("click START", "click PAUSE", "click HOME", "wait 4");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Next_mission_goes_through_the_gun_shop_to_the_next_level()
	{
		Game.Install();
		Game.Win();
		Game.Do("wait 4", "click N MISSION", "wait 4", "wait 1");
		Assert.Equal("GunSelectAfterLevelComplete", Application.loadedLevelName);
		Assert.Equal(eGamePage.Game_GunSelect, StaticVariables.mGamePage);
		// The 3000 won pays for gun 1, which costs 2000 as traced in the gun shop test.
		Game.Do("click BUY1", "click EQUIP1", "wait 2");
		Assert.Equal(1, StaticVariables._selectedGunNumber);
		Assert.Equal(eGamePage.Game_LevelSelect, StaticVariables.mGamePage);
		Game.Do("click GUN SHOP", "wait 2");
		Assert.Equal(eGamePage.Game_GunSelect, StaticVariables.mGamePage);
		Game.Do("click EQUIP0", "wait 2");
		// The theme handler is called directly with theme 1, and level 2 then shows because the
		// win unlocked it.
		GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp.OnThemeSelection(1);
		Game.Do("wait 1");
		Assert.True(Game.Shows("2"));
		Game.Do("click 2", "wait 4");
		Assert.Equal("Theme1", Application.loadedLevelName);
		Assert.Equal(2, StaticVariables._levelNumber);
	}

	[Fact]
	public void Rate_pop_up_opens_after_a_win_until_rated_or_put_off_for_the_run()
	{
		Game.Install();
		Game.Win();
		Assert.True(Game.Shows("RATE"));
		// RATECANCEL closes the pop-up but does not stop it, since the next win offers it again
		// and LATER is then clicked.
		Game.Do("click RATECANCEL", "wait 1");
		Assert.False(Game.Shows("RATE"));
		Game.Do("click RETRY", "wait 4", "click START");
		Game.Shoot(Game.Character("Target"));
		Game.Do("wait 3.5", "click LATER", "wait 1", "click RETRY", "wait 4", "click START");
		Game.Shoot(Game.Character("Target"));
		// After LATER, a third win in the same run shows no pop-up.
		Game.Do("wait 3.5");
		Assert.False(Game.Shows("RATE"));
		// A restart resets the statics, so the put-off is forgotten and the pop-up returns. Rating
		// saves RatePopShown, which keeps the pop-up away after the next restart.
		Game.Restart();
		Game.Win();
		Game.Do("click RATE");
		Assert.Equal("true", PlayerPrefs.GetString("RatePopShown"));
		Game.Restart();
		Game.Win();
		Assert.False(Game.Shows("RATE"));
	}

	[Fact]
	public void Progress_starts_fresh_and_survives_a_restart()
	{
		Game.Install();
		Game.LevelPage(3);
		Assert.True(Game.Shows("1"));
		Game.Do("click GUN SHOP", "wait 1");
		Assert.True(Game.Shows("EQUIP0"));
		// The score is set in memory only, which is enough to buy gun 2. After the restart, the
		// score, owned guns and selected gun are read back from what the game saved.
		StaticVariables._scoreVal = 8000;
		MainMenu._menu._gunandLevels.PurchaseGun(2);
		Game.Do("click EQUIP2");
		Game.Restart();
		Game.Do("wait 4");
		Assert.Equal(3000, StaticVariables._scoreVal);
		Assert.Equal("1_0_1_0_0_0_0_0_0_0", StaticVariables._unlockedGuns);
		Assert.Equal(2, StaticVariables._selectedGunNumber);
	}

	[Fact]
	public void Ad_is_shown_through_the_ad_service()
	{
		Game.Install();
		Game.Play(1);
		// Emptying the buffer first leaves only what ShowAd prints.
		Game.Printed();
		GameConfigs.mee.ShowAd();
		Assert.Contains("[ad] an ad was shown", Game.Printed());
	}
}
