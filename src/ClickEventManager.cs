/*
 * Routes clicks on named GUI elements to menu, gameplay and gun-selection actions. The
 * two-argument overload treats names of at most two characters as level numbers and sends levels
 * up to 25 to MainMenu._menu or, if that is absent, to
 * GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp. Longer names are matched against the
 * buttons of the page in StaticVariables.mGamePage, so one name such as "SOUND" or "EQUIP1"
 * reaches different handlers on different pages. A name not listed for the current page does
 * nothing.
 */
using UnityEngine;

public class ClickEventManager : MonoBehaviour
{
    /// <summary>
    /// Has no effect for any input: null returns early, "Setting" returns, and every other name
    /// falls through to the end.
    /// </summary>
    public static void CheckGUIClick(string clickedGUI)
    {
        if (clickedGUI == null)
        {
            return;
        }
        switch (clickedGUI)
        {
            case "Setting":
                return;
            default:
                break;
        }
    }
    public static void CheckGUIClick(string clickedGUI, GameObject _obj)
    {
        if (clickedGUI == null)
        {
            return;
        }
        // Example: "7" selects level 7. int.Parse throws FormatException for a short non-numeric
        // name, including the empty string, so every button name of two characters or fewer must
        // be digits.
        if (clickedGUI.Length <= 2)
        {
            int levelnumber = int.Parse(clickedGUI);
            // Numbers above 25 are dropped. The return below keeps every short name away from the
            // page switch.
            if (levelnumber <= 25)
            {
                // UnityEngine.Object converts to false when null or destroyed, so the main menu
                // wins when both objects exist.
                if (MainMenu._menu)
                    MainMenu._menu.LevelClicked(levelnumber);
                else if (GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp)
                    GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp.LevelClicked(levelnumber);
            }
            return;
        }

        // Handlers for the Title through GunSelection pages call MainMenu._menu without a check,
        // so those pages require it to be set.
        switch (StaticVariables.mGamePage)
        {
            case eGamePage.Title:
                switch (clickedGUI)
                {
                    case "PLAY":
                    {
                        MainMenu._menu.OnPlayClick();
                        break;
                    }
                    case "SETTINGS":
                    {
                        // Passes false here, while the gun page's GUNSHOPSETTINGS button passes
                        // true.
                        MainMenu._menu.OnSettingsClick(false);
                        break;
                    }
                    case "STORE":
                    {
                        MainMenu._menu.OnStoreClick();
                        break;
                    }
                    case "MOREGAMES":
                    {
                        Debug.Log("More Games");
                        break;
                    }
                    case "TILT":
                    {
                        MainMenu._menu.ChangeTiltTexture();
                        break;
                    }
                }
                break;

            case eGamePage.Settings:
                switch (clickedGUI)
                {
                    case "MOREGAMES":
                    {
                        Debug.Log("More Games");
                        break;
                    }
                    case "SETTINGS_HOME":
                    {
                        // The home handler runs before OnPromoSucess.
                        MainMenu._menu.OnSettingsHomeClick();
                        MainMenu._menu.OnPromoSucess();
                        break;
                    }
                    case "SOUND":
                    {
                        // Flips the global sound flag and then asks the first object tagged
                        // ClickEventPrefab to refresh its texture. Such an object must exist, or
                        // the SendMessage call throws NullReferenceException.
                        StaticVariables.soundOff = !StaticVariables.soundOff;
                        GameObject.FindGameObjectWithTag("ClickEventPrefab").SendMessage("ChangeTexture");
						
                        break;
                    }
                    case "PROMO CODE":
                    {
                        break;
                    }
                }
                break;

            case eGamePage.Store:
                switch (clickedGUI)
                {
                    case "MOREGAMES":
                    {
                        break;
                    }
                    case "STOREHOME":
                    {
                        // STOREHOME is the only name that acts on this page.
                        MainMenu._menu.StoreHome();
                        break;
                    }
                }
                break;

            case eGamePage.ThemeSelection:
                switch (clickedGUI)
                {
                    case "THEME_BACK":
                    {
                        MainMenu._menu.OnThemeBack();
                        break;
                    }
                    case "T 1":
                    {
                        // Theme button names contain a space, and "T 1" to "T 3" map to themes 1
                        // to 3.
                        MainMenu._menu.OnThemeSelection(1);
                        break;
                    }
                    case "T 2":
                    {
                        MainMenu._menu.OnThemeSelection(2);
                        break;
                    }
                    case "T 3":
                    {
                        MainMenu._menu.OnThemeSelection(3);
                        break;
                    }
                    case "MOREGAMES":
                    {
                        break;
                    }
                    case "THEME_NEXT":
                    {
                        MainMenu._menu.ThemeNext();
                        break;
                    }
                    case "THEME_PRE":
                    {
                        MainMenu._menu.ThemePre();
                        break;
                    }
                }
                break;

            case eGamePage.LevelSelection:
                switch (clickedGUI)
                {
                    case "MISSIONS_BACK":
                    {
                        MainMenu._menu.OnMissionBack();
                        break;
                    }
                    case "GUN SHOP":
                    {
                        MainMenu._menu.OnGunShopClick();
                        break;
                    }
                    case "UnlockAllLevels":
                    {
                        Debug.Log("unlock all levels here");
                        // Both this name and CLOSEALLLEVLSUNLOCK make the same ReverseAll call on
                        // sideUnlockAlllevels.
                        MainMenu._menu._gunandLevels.sideUnlockAlllevels.ReverseAll();
                        break;
                    }
                    case "CLOSEALLLEVLSUNLOCK":
                    {
                        MainMenu._menu._gunandLevels.sideUnlockAlllevels.ReverseAll();
                        break;
                    }
                }
                break;

            case eGamePage.GunSelection:
                switch (clickedGUI)
                {
                    case "GUNSHOPSETTINGS":
                    {
                        MainMenu._menu.OnSettingsClick(true);
                        break;
                    }
                    case "STORE":
                    {
                        MainMenu._menu.OnStoreClick();
                        break;
                    }
                    case "GUNS_BACK":
                    {
                        MainMenu._menu.OnGunSelectionBack();
                        break;
                    }
                    case "BUY1":
                    {
                        // BUY1 to BUY4 buy guns 1 to 4, and no BUY0 case exists.
                        MainMenu._menu._gunandLevels.PurchaseGun(1);
                        break;
                    }
                    case "BUY2":
                    {
                        MainMenu._menu._gunandLevels.PurchaseGun(2);
                        break;
                    }
                    case "BUY3":
                    {
                        MainMenu._menu._gunandLevels.PurchaseGun(3);
                        break;
                    }
                    case "BUY4":
                    {
                        MainMenu._menu._gunandLevels.PurchaseGun(4);
                        break;
                    }
                    case "EQUIP0":
                    {
                        // The in-memory choice and the saved "SelectedGunNumber" value are set
                        // together before the gun screen closes, so they always match.
                        StaticVariables._selectedGunNumber = 0;
                        PlayerPrefs.SetInt("SelectedGunNumber", 0);
                        MainMenu._menu.OnGunSelectionBack();
                        break;
                    }
                    case "EQUIP1":
                    {
                        StaticVariables._selectedGunNumber = 1;
                        PlayerPrefs.SetInt("SelectedGunNumber", 1);
                        MainMenu._menu.OnGunSelectionBack();
                        break;
                    }
                    case "EQUIP2":
                    {
                        StaticVariables._selectedGunNumber = 2;
                        PlayerPrefs.SetInt("SelectedGunNumber", 2);
                        MainMenu._menu.OnGunSelectionBack();
                        break;
                    }
                    case "EQUIP3":
                    {
                        StaticVariables._selectedGunNumber = 3;
                        PlayerPrefs.SetInt("SelectedGunNumber", 3);
                        MainMenu._menu.OnGunSelectionBack();
                        break;
                    }
                    case "EQUIP4":
                    {
                        StaticVariables._selectedGunNumber = 4;
                        PlayerPrefs.SetInt("SelectedGunNumber", 4);
                        MainMenu._menu.OnGunSelectionBack();
                        break;
                    }
                    case "UnlockAllGuns":
                    {
                        Debug.Log("unlock all guns here");
                        // As on the level page, this name and CLOSEALLGUNSUNLOCK both call
                        // ReverseAll on sideUnlockAllGuns.
                        MainMenu._menu._gunandLevels.sideUnlockAllGuns.ReverseAll();
                        break;
                    }
                    case "CLOSEALLGUNSUNLOCK":
                    {
                        MainMenu._menu._gunandLevels.sideUnlockAllGuns.ReverseAll();
                        break;
                    }
                    case "MOREGAMES":
                    {
                        break;
                    }
                }
                break;

            case eGamePage.GamePlay:
                switch (clickedGUI)
                {
                    case "HOME":
                    {
                        // The destination scene name goes into LoadingGame.levelname before the
                        // "Loading" scene is loaded. RETRY stores the current scene name the same
                        // way.
                        LoadingGame.levelname = "Menu";
                        Application.LoadLevel("Loading");
                        break;
                    }
                    case "MOREGAMES":
                    {
                        break;
                    }
                    case "BULLET":
                    {
                        // BULLET and ZOOM reach the main camera through SendMessage by method
                        // name. A script on that camera must have ShootBullet or ZoomCamera, or
                        // Unity logs a missing-receiver error.
                        Camera.main.SendMessage("ShootBullet");
                        break;
                    }
                    case "ZOOM":
                    {
                        Camera.main.SendMessage("ZoomCamera");
                        break;
                    }
                    case "PAUSE":
                    {
                        GameManager._manager.OnPuasePressed();
                        break;
                    }
                    case "SOUND":
                    {
                        // Same toggle as on the Settings page, with the same requirement for a
                        // ClickEventPrefab object.
                        StaticVariables.soundOff = !StaticVariables.soundOff;
                        GameObject.FindGameObjectWithTag("ClickEventPrefab").SendMessage("ChangeTexture");
                        break;
                    }
                    case "START":
                    {
                        // Hides the mission info panel, enables the play area and restores time to
                        // normal speed.
                        GameManager._manager._missionInfo.SetActive(false);
                        GameManager._manager.TotalPlayAreaOn();
                        Time.timeScale = 1;
                        break;
                    }
                    case "N MISSION":
                    {
                        GameManager._manager.NextLevel();
                        break;
                    }
                    case "RETRY":
                    {
                        LoadingGame.levelname = Application.loadedLevelName;
                        Application.LoadLevel("Loading");
                        break;
                    }
                    case "HELPOK":
                    {
                        GameManager._manager.PopUpOFF();
                        break;
                    }
                    case "SHARE":
                    {
                        break;
                    }
                    case "RATE":
                    {
                        // The choice is saved in PlayerPrefs and mirrored in the static flag
                        // before the popup is toggled.
                        PlayerPrefs.SetString("RatePopShown", "true");
                        StaticVariables.ratePopUpAlreadyShown = "true";
                        GameManager._manager._ratePopUp.ReverseAll();
                        break;
                    }
                    case "LATER":
                    {
                        // LATER sets only a static flag that is not saved, and RATECANCEL sets no
                        // flag at all.
                        GameManager.cannotShowRatePopUp = true;
                        GameManager._manager._ratePopUp.ReverseAll();
                        break;
                    }
                    case "RATECANCEL":
                    {
                        GameManager._manager._ratePopUp.ReverseAll();
                        break;
                    }

                }
                break;

            case eGamePage.Game_GunSelect:
                switch (clickedGUI)
                {
                    case "BUY1":
                    {
                        // Same purchase and equip actions as the menu gun page, but routed through
                        // the after-level-complete gun selection object, which must exist.
                        GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp._gunandLevels.PurchaseGun(1);
                        break;
                    }
                    case "BUY2":
                    {
                        GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp._gunandLevels.PurchaseGun(2);
                        break;
                    }
                    case "BUY3":
                    {
                        GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp._gunandLevels.PurchaseGun(3);
                        break;
                    }
                    case "BUY4":
                    {
                        GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp._gunandLevels.PurchaseGun(4);
                        break;
                    }
                    case "EQUIP0":
                    {
                        StaticVariables._selectedGunNumber = 0;
                        PlayerPrefs.SetInt("SelectedGunNumber", 0);
                        GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp.OnGunSelectionBack();
                        break;
                    }
                    case "EQUIP1":
                    {
                        StaticVariables._selectedGunNumber = 1;
                        PlayerPrefs.SetInt("SelectedGunNumber", 1);
                        GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp.OnGunSelectionBack();
                        break;
                    }
                    case "EQUIP2":
                    {
                        StaticVariables._selectedGunNumber = 2;
                        PlayerPrefs.SetInt("SelectedGunNumber", 2);
                        GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp.OnGunSelectionBack();
                        break;
                    }
                    case "EQUIP3":
                    {
                        StaticVariables._selectedGunNumber = 3;
                        PlayerPrefs.SetInt("SelectedGunNumber", 3);
                        GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp.OnGunSelectionBack();
                        break;
                    }
                    case "EQUIP4":
                    {
                        StaticVariables._selectedGunNumber = 4;
                        PlayerPrefs.SetInt("SelectedGunNumber", 4);
                        GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp.OnGunSelectionBack();
                        break;
                    }
                    case "CLOSEALLGUNSUNLOCKFromLevelUp":
                    {
                        break;
                    }
                    case "UnlockAllGuns":
                    {
                        Debug.Log("unlock guns here");
                        break;
                    }
                }
                break;

            case eGamePage.Game_LevelSelect:
                switch (clickedGUI)
                {
                    case "GUN SHOP":
                    {
                        // On this page only "GUN SHOP" acts, opening the gun shop of the
                        // after-level-complete object.
                        GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp.OnGunShopClick();
                        break;
                    }
                    case "CLOSEALLLEVLSUNLOCKFromLevelComp":
                    {
                        break;
                    }
                    case "UnlockAllLevels":
                    {
                        Debug.Log("unlock levels here");
                        break;
                    }
                }
                break;
        }
    }
}
