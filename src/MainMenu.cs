/*
 * Runs the menu scene's page flow. Start plays the menu music, marks the title page, fills in the
 * score and the tilt texture, shows the first theme panel and slides the title page in. Each
 * handler records the new page in StaticVariables.mGamePage, then uses ChangePage to send the
 * leaving page's slides back and start the arriving page's. Two flags remember whether settings or
 * the store was opened from the gun shop, so that their back buttons return there. Picking a level
 * stores the level number, sets LoadingGame.levelname to the theme name and loads the Loading
 * scene.
 */
using UnityEngine;

/// <summary>
/// Menu scene pages: title, settings, store, themes, levels and the gun shop. Each method that
/// ClickEventManager calls sets the page it opens and moves the pages with their ButtonAnims.
/// </summary>
public class MainMenu : MonoBehaviour {
	/// <summary>
	/// The first enabled menu claims this, and only that same instance clears it on disable, so a
	/// second menu never overwrites it.
	/// </summary>
	public static MainMenu _menu;
	public GunsandLevelsUnlocker _gunandLevels;
	
	public ButtonAnims _titlePage;
	public ButtonAnims _settingsPage;
	public ButtonAnims _storePage;
	public ButtonAnims _themePage;
	public ButtonAnims _missionSelctPage;
	public ButtonAnims _gunshopPage;
	
	// One theme panel is shown at a time.
	public GameObject[] _themes;
	
	public GUIText _scoreVal;
	public GUITexture _tilt;
	public Texture _tiltOn;
	public Texture _tiltOff;
	
	private int themeNumber;
	private bool settingsFromGunShop;
	private bool storeFromGunShop;
	
	void OnEnable()
	{
		if (_menu == null)
		{
			_menu = this;
		}
		// Page slides move by the scaled Time.deltaTime, so a time scale left at another value
		// would change their speed.
		Time.timeScale = 1;
	}
	
	void OnDisable()
	{
		if (_menu == this)
		{
			_menu = null;
		}
	}
	
	void Start()
	{
		SoundManager._soundManager.OnMenu();
		StaticVariables.mGamePage = eGamePage.Title;
		// Scenes.Menu puts the unlocker on the main camera. The theme and gun-shop handlers depend
		// on it being fetched here.
		_gunandLevels = Camera.main.GetComponent<GunsandLevelsUnlocker>();
		_scoreVal.text = StaticVariables._scoreVal.ToString();
		_tilt.texture = StaticVariables.tilting ? _tiltOn : _tiltOff;
		ShowTheme(0);
		_titlePage.CallAllAnims();
	}
	
	/// <summary>
	/// Sends the page that is shown back and brings the next one in.
	/// </summary>
	void ChangePage(eGamePage page, ButtonAnims from, ButtonAnims to)
	{
		StaticVariables.mGamePage = page;
		// The shown page's slide is flipped back toward its off-screen start, and the new page's
		// slide heads for its end.
		from.ReverseAll();
		to.CallAllAnims();
	}
	
	public void OnPlayClick()
	{
		ChangePage(eGamePage.ThemeSelection, _titlePage, _themePage);
	}
	
	public void OnSettingsClick(bool fromGunShop)
	{
		settingsFromGunShop = fromGunShop;
		ChangePage(eGamePage.Settings, fromGunShop ? _gunshopPage : _titlePage, _settingsPage);
	}
	
	/// <summary>
	/// Back to the title or the gun shop, whichever opened the settings.
	/// </summary>
	public void OnSettingsHomeClick()
	{
		if (settingsFromGunShop)
			ChangePage(eGamePage.GunSelection, _settingsPage, _gunshopPage);
		else
			ChangePage(eGamePage.Title, _settingsPage, _titlePage);
	}
	
	public void OnPromoSucess()
	{
		_scoreVal.text = PlayerPrefs.GetInt("ScoreVal").ToString();
	}
	
	public void OnStoreClick()
	{
		// Unlike settings, the store works out where it was opened from by reading the current
		// page, not from a parameter.
		storeFromGunShop = StaticVariables.mGamePage == eGamePage.GunSelection;
		ChangePage(eGamePage.Store, storeFromGunShop ? _gunshopPage : _titlePage, _storePage);
	}
	
	public void StoreHome()
	{
		if (storeFromGunShop)
			ChangePage(eGamePage.GunSelection, _storePage, _gunshopPage);
		else
			ChangePage(eGamePage.Title, _storePage, _titlePage);
	}
	
	public void ChangeTiltTexture()
	{
		StaticVariables.tilting = !StaticVariables.tilting;
		_tilt.texture = StaticVariables.tilting ? _tiltOn : _tiltOff;
	}
	
	public void OnThemeBack()
	{
		ChangePage(eGamePage.Title, _themePage, _titlePage);
	}
	
	public void OnThemeSelection(int number)
	{
		// This gives "Theme1" to "Theme3", the same names Scenes.Register uses for the theme
		// scenes.
		StaticVariables.ThemeName = "Theme" + number.ToString();
		ChangePage(eGamePage.LevelSelection, _themePage, _missionSelctPage);
		_gunandLevels.SetGunandLevelLocks();
		_gunandLevels.OnLevelselectionPage();
	}
	
	public void ThemeNext()
	{
		// With three themes, Next from panel 2 wraps round to 0.
		ShowTheme((themeNumber + 1) % _themes.Length);
	}
	
	public void ThemePre()
	{
		// Adding the length keeps the value from going negative: Pre from 0 gives (0 + 3 - 1) % 3
		// = 2.
		ShowTheme((themeNumber + _themes.Length - 1) % _themes.Length);
	}
	
	void ShowTheme(int number)
	{
		themeNumber = number;
		for (int i = 0; i < _themes.Length; i++)
		{
			_themes[i].SetActive(i == number);
		}
	}
	
	public void OnMissionBack()
	{
		ChangePage(eGamePage.ThemeSelection, _missionSelctPage, _themePage);
	}
	
	public void OnGunShopClick()
	{
		ChangePage(eGamePage.GunSelection, _missionSelctPage, _gunshopPage);
		_gunandLevels.OnGunSelecctionPage();
	}
	
	public void OnGunSelectionBack()
	{
		ChangePage(eGamePage.LevelSelection, _gunshopPage, _missionSelctPage);
	}
	
	public void LevelClicked(int number)
	{
		StaticVariables._levelNumber = number;
		StaticVariables.mGamePage = eGamePage.GamePlay;
		LoadingGame.levelname = StaticVariables.ThemeName;
		Application.LoadLevel("Loading");
	}
}
