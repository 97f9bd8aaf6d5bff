/*
 * Drives the scene shown after a level. It switches between a gun shop page and a mission page,
 * sets StaticVariables.mGamePage to match, and loads the chosen level through the Loading scene.
 * Each switch hides the other page's parent at once, reverses its animations, plays the new page's
 * animations, and activates the new parent 0.8 s later through After or After1. Start opens on the
 * gun shop.
 */
using UnityEngine;

public class GunSelectionAfterLevelComplete : MonoBehaviour {
    public GunsandLevelsUnlocker _gunandLevels;
    public ButtonAnims _missionSelctPage;
    public ButtonAnims _gunshopPage;

    /// <summary>
    /// Only the first enabled instance sets this, and only it clears it;
    /// GunsandLevelsUnlocker.SetGuns uses it to refresh the score label when no MainMenu is live.
    /// </summary>
    public static GunSelectionAfterLevelComplete _gunSelectAfterLEvelUp;

    public GameObject _missionPageParent;
    public GameObject _gunShopPageParent;

    public GUIText _scoreVal;

    /// <summary>
    /// These are static, so the counts survive scene reloads; while something is still locked, each
    /// call moves the count through 0, 1, 2 and back to 0.
    /// </summary>
    private static int gunsPopUpLoaded;
    private static int levelsPopUpLoaded;

    void OnEnable()
    {
        if (_gunSelectAfterLEvelUp == null)
        {
            _gunSelectAfterLEvelUp = this;
        }
        // Invoke runs on scaled time, so the 0.8 s delays in this class need a non-zero scale.
        Time.timeScale = 1;
    }

    void OnDisable()
    {
        if (_gunSelectAfterLEvelUp == this)
        {
            _gunSelectAfterLEvelUp = null;
        }
    }

    void Start()
    {
        SoundManager._soundManager.OnMenu();
        StaticVariables.mGamePage = eGamePage.Title;
        _gunandLevels = Camera.main.GetComponent<GunsandLevelsUnlocker>();
        _gunShopPageParent.SetActive(false);
        _missionPageParent.SetActive(false);
        _scoreVal.text = StaticVariables._scoreVal.ToString();

        //for Pop Ups
        unlockAllGunsSidedownPopUp.enabled = true;
        unlockAllLevelsSidedownPopUp.enabled = false;
        OnGunShopClick();
        GunsPopUp();
    }

    int themeNumber;

    public GUITexture unlockAllGunsSidedownPopUp;
    public GUITexture unlockAllLevelsSidedownPopUp;

    public void OnThemeSelection(int number)
    {
        StaticVariables.mGamePage = eGamePage.LevelSelection;
        // Number 2 gives "Theme2", the name that the lock and unlock checks compare against and
        // that LevelClicked loads as a scene.
        StaticVariables.ThemeName = "Theme" + number.ToString();
		Invoke("After",0.8f);
		_missionSelctPage.CallAllAnims();
		_gunandLevels.SetGunandLevelLocks();
    } 

    void GunsPopUp()
    {
        // Only an exact match counts: all ten guns owned, in the format
        // GunsandLevelsUnlocker.SetGuns writes.
        if (StaticVariables._unlockedGuns == "1_1_1_1_1_1_1_1_1_1")
        {
            unlockAllGunsSidedownPopUp.gameObject.SetActive(false);
        }
        else
        {
            if (gunsPopUpLoaded < 2)
            {
                gunsPopUpLoaded++;
            }
            else
            {
                gunsPopUpLoaded = 0;
            }
        }
    }

    void LevelsPopUp()
    {
        // A value of 15 in each theme means every level is open.
        if (StaticVariables._unlockedLevels1 == 15 && StaticVariables._unlockedLevels2 == 15 && StaticVariables._unlockedLevels3 == 15)
        {
            unlockAllLevelsSidedownPopUp.gameObject.SetActive(false);
        }
        else
        {
            if (levelsPopUpLoaded < 2)
            {
                levelsPopUpLoaded++;
            }
            else
            {
                levelsPopUpLoaded = 0;
            }
        }
    }

    public void OnGunSelectionBack()
    {
        StaticVariables.mGamePage = eGamePage.Game_LevelSelect;
        _gunShopPageParent.SetActive(false);
        _gunshopPage.ReverseAll();
        Invoke("After", 0.8f);
        _missionSelctPage.CallAllAnims();

        //for Pop Ups
        unlockAllGunsSidedownPopUp.enabled = false;
        unlockAllLevelsSidedownPopUp.enabled = true;
        LevelsPopUp();
    }

    public void LevelClicked(int number)
    {
        StaticVariables._levelNumber = number;
        StaticVariables.mGamePage = eGamePage.GamePlay;
        // The theme name is also the scene name; LevelManager in that scene picks the level from
        // _levelNumber.
        LoadingGame.levelname = StaticVariables.ThemeName;
        Application.LoadLevel("Loading");
    }

    public void OnGunShopClick()
    {
        StaticVariables.mGamePage = eGamePage.Game_GunSelect;
        _gunshopPage.CallAllAnims();

        //for Pop Ups
        GunsPopUp();
        _missionPageParent.SetActive(false);
        _missionSelctPage.ReverseAll();
        unlockAllGunsSidedownPopUp.enabled = true;
        unlockAllLevelsSidedownPopUp.enabled = false;
        
        Invoke("After1", 0.8f);      
    }

    void After1()
    {
        if (!_gunShopPageParent.activeInHierarchy)
        {
            _gunShopPageParent.SetActive(true);
        }
    }

    /// <summary>
    /// Shows the mission page; one already shown stays shown.
    /// </summary>
    void After()
    {
        if (!_missionPageParent.activeInHierarchy)
        {
            _missionPageParent.SetActive(true);
        }
    }
}
