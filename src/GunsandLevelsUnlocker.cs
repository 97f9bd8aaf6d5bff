/*
 * Loads saved progress from PlayerPrefs into StaticVariables, keeps a ten-slot owned-gun array in
 * step with the "_"-joined string, and shows or hides the gun and level lock objects from it.
 * Start must run GetGuns before SetGuns, since SetGuns writes the array back over the string.
 * PurchaseGun spends score to set a slot and saves both values. The page methods swap the side
 * unlock panels and play an extra animation on every third call.
 */
using UnityEngine;

public class GunsandLevelsUnlocker : MonoBehaviour {
    public GameObject[] _gunLocks;
    public GameObject[] _levelLocks;
    public GameObject[] _avialable;
    public GameObject[] _equip;
    public int[] _unlockGuns;
    public int[] _gunCosts;

    public MoveUIBase unlockSideDownGun;
    public MoveUIBase unlockSideDownLevels;
    public ButtonAnims sideUnlockAllGuns;
    public ButtonAnims sideUnlockAlllevels;

    /// <summary>
    /// These static counters survive scene reloads; each climbs to 2, then resets to 0 on the next
    /// call and plays the side animation.
    /// </summary>
    private static int gunSelectionLoaded;
    private static int levelSelctionLoaded;

	void Start () {
        _unlockGuns = new int[10];
        GetGuns();
		SetGuns();
		SetGunandLevelLocks();
        
        if (StaticVariables._unlockedGuns == "1_1_1_1_1_1_1_1_1_1")
        {
        }

        if (StaticVariables._unlockedLevels1 == 15 && StaticVariables._unlockedLevels2 == 15 && StaticVariables._unlockedLevels3 == 15)
        {
        }
	}

    public void OnGunSelecctionPage()
    {
        // When all ten guns are owned, the side panels are left as they are.
        if (StaticVariables._unlockedGuns == "1_1_1_1_1_1_1_1_1_1")
        {
        }
        else
        {
            unlockSideDownGun.CallStart();
            unlockSideDownLevels.Reverse();

            if (gunSelectionLoaded < 2)
            {
                gunSelectionLoaded++;
            }
            else
            {
                gunSelectionLoaded = 0;
                sideUnlockAllGuns.CallAllAnims();
            }
        }
    }

    public void OnLevelselectionPage()
    {
        unlockSideDownLevels.CallStart();
        unlockSideDownGun.Reverse();

        if (levelSelctionLoaded < 2)
        {
            levelSelctionLoaded++;
        }
        else
        {
            levelSelctionLoaded = 0;
            sideUnlockAlllevels.CallAllAnims();
        }
    }

    /// <summary>
    /// Saved format is one 0 or 1 per gun joined with "_".
    /// </summary>
    public void GetGuns(){
        FetchFromPrefs();
		if(StaticVariables._unlockedGuns!=null){
			string[] _parts = StaticVariables._unlockedGuns.Split('_');
			// Each part must parse as an int, and the array holds ten, so at most ten parts fit.
			for(int i = 0; i < _parts.Length; i ++){
				_unlockGuns[i] = int.Parse(_parts[i]);
			}
		}	
	}
	
    void FetchFromPrefs()
    {
		// A fresh install starts with no score, gun 0 owned and level 1 of each theme open.
		StaticVariables._scoreVal = PlayerPrefs.GetInt("ScoreVal");
		StaticVariables._unlockedGuns = PlayerPrefs.GetString("UnlockedGuns", "1_0_0_0_0_0_0_0_0_0");
		StaticVariables._unlockedLevels1 = PlayerPrefs.GetInt("UnlockedLevels1", 1);
		StaticVariables._unlockedLevels2 = PlayerPrefs.GetInt("UnlockedLevels2", 1);
		StaticVariables._unlockedLevels3 = PlayerPrefs.GetInt("UnlockedLevels3", 1);
		StaticVariables._selectedGunNumber = PlayerPrefs.GetInt("SelectedGunNumber");
		// Reads an empty string until it is saved, which never equals the "true" that GameManager
		// checks.
		StaticVariables.ratePopUpAlreadyShown = PlayerPrefs.GetString("RatePopShown");
	}
	
	public void SetGuns(){
		string _guns = string.Empty;
		// For slots 1,0,1,0,0,0,0,0,0,0 this builds "1_0_1_0_0_0_0_0_0_0", with no "_" after the
		// last.
		for(int i = 0; i < _unlockGuns.Length; i ++){
			if(i!=_unlockGuns.Length-1)
				_guns = _guns+_unlockGuns[i].ToString()+"_";
			else
				_guns = _guns+_unlockGuns[i].ToString();
		}
		
		StaticVariables._unlockedGuns = _guns;
		for(int i = 0; i < _unlockGuns.Length; i ++){
			// A gun's lock object is hidden once the gun is owned; this branch does not show it
			// again.
			if(_unlockGuns[i]==0){
				_avialable[i].GetComponent<GUITexture>().enabled = false;
				_equip[i].gameObject.SetActive(false);
			}
			else{
				_avialable[i].GetComponent<GUITexture>().enabled = true;
				_gunLocks[i].gameObject.SetActive(false);
              
                _equip[i].gameObject.SetActive(true);
			}
		}
		
		// Updates the score label of whichever menu is live, checking the main menu first.
		if (MainMenu._menu)
			MainMenu._menu._scoreVal.text = StaticVariables._scoreVal.ToString();
		else if (GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp)
			GunSelectionAfterLevelComplete._gunSelectAfterLEvelUp._scoreVal.text = StaticVariables._scoreVal.ToString();
		PlayerPrefs.SetString("UnlockedGuns",StaticVariables._unlockedGuns);
	}
	
	public void SetGunandLevelLocks(){
		// Needs at least 15 lock objects. All are locked first so that a theme with fewer open
		// levels re-locks the rest; with _unlockedLevels2 at 3, locks 0 to 2 hide and levels 1 to
		// 3 are open.
		for(int i = 0; i < 15; i ++){
			_levelLocks[i].gameObject.SetActive(true);
		}
		if(StaticVariables.ThemeName == "Theme1"){
			for(int i = 0; i < StaticVariables._unlockedLevels1; i ++){
				_levelLocks[i].gameObject.SetActive(false);
			}
		}
		if(StaticVariables.ThemeName == "Theme2"){
			for(int i = 0; i < StaticVariables._unlockedLevels2; i ++){
				_levelLocks[i].gameObject.SetActive(false);
			}
		}
		if(StaticVariables.ThemeName == "Theme3"){
			for(int i = 0; i < StaticVariables._unlockedLevels3; i ++){
				_levelLocks[i].gameObject.SetActive(false);
			}
		}
	}
	
	public void PurchaseGun(int number){
        Debug.Log("Buy Call back --");
		// The score must exceed the cost, so 5000 points cannot buy a 5000-point gun. The score is
		// cut before SetGuns so the label it refreshes shows the new total.
		if(StaticVariables._scoreVal > _gunCosts[number]){
            StaticVariables._scoreVal -= _gunCosts[number];
            _unlockGuns[number] = 1;
            SetGuns();
            PlayerPrefs.SetInt("ScoreVal",StaticVariables._scoreVal);
        }
	}

    void Update()
    {
        
    }
}
