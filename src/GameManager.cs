/*
 * Runs one level of the shooting game. It keeps the level status, shows or hides the scope and
 * button textures, and decides win or fail as characters are removed. DeleteCharacter is where
 * kills come in: it sets the status at once and delays LevelWin or LevelFail with Invoke. Each of
 * those checks the status again, so whichever outcome was set first stands. Results go into
 * StaticVariables and PlayerPrefs, and the next scene is reached by setting LoadingGame.levelname
 * and then loading "Loading".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager : MonoBehaviour {
	/// <summary>
	/// The first instance to be enabled sets this, and only that same instance clears it, so a
	/// second GameManager never takes over the reference.
	/// </summary>
	public static GameManager _manager;
	public bool forMobile;
	public bool acclometer;
	
	public GameObject _bloodEffect;
	public GameObject _pauseScreen;
	
	public GUITexture _scope;
	public GUITexture _zoomBtn;
	public GUITexture _pause;
	public GUITexture _shootBtn;
    public GUITexture _hintTexture;
    public GUITexture _helpBoad;
    public GUITexture _helpOk;
    public GUITexture _bg;
	public Texture _primaryScope;
	public Texture _secondaryScope;
	
	public List<CharacterController> _characters;
	
	public ButtonAnims _levelWin;
	public ButtonAnims _levelFail;
    public ButtonAnims _ratePopUp;
	
	public int targetCountOnLevel;
	public GameStatus _status;
	public enum GameStatus {
		paused,
		playing,
		completed,
		fail
	}
	
	public GameObject _missionInfo;
	public GUIText _description;
	public GUIText _hint;
	public GUIText _wind;
	public GUIText _dis;
	public GUIText _missionReward;
	public GUIText _levelFailText;
	public GUIText _LevelNo;
	
	public bool gotWithOneBullet;
	
	public float[] _gunReloadTimes;
	
	string textTobeDisplayed;
	
	// Use this for initialization
    void OnEnable()
    {
        if (_manager == null)
        {
            _manager = this;
        }
    }

    void OnDisable()
    {
        if (_manager == this)
        {
            _manager = null;
        }
        _characters = null;
    }

	void Start () {
		SoundManager._soundManager.OnPlayArea();
		gotWithOneBullet = false;
		SetPlayArea(true);
		forMobile = StaticVariables.forMobile;
		acclometer = StaticVariables.tilting;
		_status = GameStatus.playing;
		_missionReward.text=string.Empty;
		// Calling TotalPlayArea right after SetPlayArea(true) hides the four controls and clears
		// wind and distance again, so the level opens without them; the pause screen stays hidden
		// from SetPlayArea(true).
		TotalPlayArea();
		_levelFailText.text=string.Empty;
		textTobeDisplayed=string.Empty;
        _helpBoad.enabled = false;
        _helpOk.enabled = false;
		// The help board appears only when the level supplies a non-empty distance and PopUpOFF
		// has not yet set helpPopupShown; that flag is static, so it stays set across scene
		// reloads.
		if(StaticVariables._dis!=null&&StaticVariables._dis!=string.Empty&&!StaticVariables.helpPopupShown)	
		{
            _bg.enabled = true;
			_missionInfo.SetActive(false);
            _helpBoad.enabled = true;
            _helpOk.enabled = true;
		}
		
	}
	
	public void PopUpOFF()
	{
        _bg.enabled = false;
        StaticVariables.helpPopupShown = true;
		_missionInfo.SetActive(true);
        _helpBoad.enabled = false;
        _helpOk.enabled = false;
	}
	
	public void SetPlayArea(bool on){
		_scope.guiTexture.enabled = on;
		_pause.guiTexture.enabled = on;
		_zoomBtn.guiTexture.enabled = on;
		_shootBtn.guiTexture.enabled = on;
		if(on){
			_pauseScreen.SetActive(false);
			if(StaticVariables._wind!=null){
				_wind.text = StaticVariables._wind;
			}
			if(StaticVariables._dis!=null){
				_dis.text = StaticVariables._dis;	
			}
		}
		else{
			_wind.text = string.Empty;
			_dis.text = string.Empty;
			
			_pauseScreen.SetActive(true);
		}
	}
	
	public void OnPuasePressed(){
		// Only a time scale of exactly 1 pauses; any other value, such as the 0 left by
		// AfterTimeScale or LevelTextandtarget.Start, resumes at 1.
		if(Time.timeScale == 1){
			Time.timeScale = 0;
			SetPlayArea(false);
		}
		else{
			Time.timeScale = 1;
			SetPlayArea(true);
		}
	}
	
	public void Retry(){
		// Reloads the current scene through the Loading scene, which reads levelname.
		LoadingGame.levelname = Application.loadedLevelName;
		Application.LoadLevel("Loading");
	} 
	
	public void DeleteCharacter(GameObject _obj){
		
		// Only an object named exactly "Target" counts toward the goal; removing any other
		// character fails the level.
		if(_obj.name=="Target"){
			targetCountOnLevel--;
			// With targetCountOnLevel at 2, the second target removal takes it to 0, zooms the
			// camera and schedules LevelWin three seconds later, unless a wrong kill has already
			// set fail.
			if(targetCountOnLevel<=0){
				CameraController._targetFieldOfView = 8;
				CameraController.speed = 4; 
				if(_status!=GameStatus.fail){
					_status = GameStatus.completed;
		
					Invoke("LevelWin",3);
				}
			}
		}
		else{
			_status = GameStatus.fail;
		
			Invoke("LevelFail",2);
			textTobeDisplayed = "YOU KILLED A WRONG GUY";
		}
		_characters.Remove(_obj.GetComponent<CharacterController>());
	}
	static public bool cannotShowRatePopUp;
	void LevelWin(){
		StaticVariables._wind = string.Empty;
		StaticVariables._dis = string.Empty;
		if(StaticVariables._levelNumber == 15)
            GameObject.Find("N MISSION").guiTexture.enabled = false;
		// Checked again because a wrong kill during the three-second delay sets fail after the win
		// was scheduled.
		if(_status!=GameStatus.fail){
			_status = GameStatus.completed;
			// Unlocks only when this is the furthest level in the theme, so replaying an older
			// level never lowers progress, and never past level 15, the last of the 15 level locks.
			if(StaticVariables.ThemeName == "Theme1" && StaticVariables._unlockedLevels1 <= StaticVariables._levelNumber && StaticVariables._levelNumber < 15){
				PlayerPrefs.SetInt("UnlockedLevels1",StaticVariables._levelNumber+1);	
				StaticVariables._unlockedLevels1 = StaticVariables._levelNumber+1;
			}
			if(StaticVariables.ThemeName == "Theme2" && StaticVariables._unlockedLevels2 <= StaticVariables._levelNumber && StaticVariables._levelNumber < 15){
				PlayerPrefs.SetInt("UnlockedLevels2",StaticVariables._levelNumber+1);	
				StaticVariables._unlockedLevels2 = StaticVariables._levelNumber+1;
			}
			if(StaticVariables.ThemeName == "Theme3" && StaticVariables._unlockedLevels3 <= StaticVariables._levelNumber && StaticVariables._levelNumber < 15){
				PlayerPrefs.SetInt("UnlockedLevels3",StaticVariables._levelNumber+1);	
				StaticVariables._unlockedLevels3 = StaticVariables._levelNumber+1;
			}
		}
		else{
			return;
		}
		// Each win adds 3000, the same total SetScore counts up to on screen.
		StaticVariables._scoreVal = StaticVariables._scoreVal+3000;
		PlayerPrefs.SetInt("ScoreVal", StaticVariables._scoreVal);
		TotalPlayArea();
		StartCoroutine(SetScore());
		_levelWin.CallAllAnims();
		// The rate pop-up opens unless LATER was pressed in this run or RATE ever was.
		if(!cannotShowRatePopUp && StaticVariables.ratePopUpAlreadyShown != "true")
			_ratePopUp.CallAllAnims();
		SoundManager._soundManager.OnLevelWin();

        Invoke("levelCompAdd", 1.5f);
    }

    void levelCompAdd()
    {
        GameConfigs.mee.ShowAd();
        Debug.Log("LC Ad");
    }

    void levelFailAdd()
    {
        GameConfigs.mee.ShowAd();
        Debug.Log("LF Ad");
    }

	public void LevelFail(){
        
        // A wrong kill has already set its own message; every other failure gets the
        // missed-opportunity text.
        if (textTobeDisplayed == string.Empty)
        {
            textTobeDisplayed = "YOU MISSED YOUR OPPORTUNITY";
        }
		
		StaticVariables._wind = string.Empty;
		StaticVariables._dis = string.Empty;
		// A level already completed is not turned into a failure by a late call.
		if(_status!=GameStatus.completed){
			_status = GameStatus.fail;
		}
		else{
			return;
		}
		TotalPlayArea();
		_levelFail.gameObject.SetActive(true);
		_levelFail.CallAllAnims();
		SoundManager._soundManager.OnLevelFail();
		_levelFailText.text = textTobeDisplayed;
		// The failure screen animates for two seconds before time is frozen, and levelFailAdd at
		// one second runs before that.
		Invoke("AfterTimeScale",2);
		Invoke("levelFailAdd",1);

	}
	
	void AfterTimeScale(){
		Time.timeScale = 0;
	}
	
	void TotalPlayArea(){
		_zoomBtn.guiTexture.enabled = false;
		_shootBtn.guiTexture.enabled = false;
		_scope.guiTexture.enabled = false;
		_pause.guiTexture.enabled = false;
		_wind.text=string.Empty;
		_dis.text=string.Empty;
	}
	
	public void TotalPlayAreaOn(){
		_zoomBtn.guiTexture.enabled = true;
		_shootBtn.guiTexture.enabled = true;
		_scope.guiTexture.enabled = true;
		_pause.guiTexture.enabled = true;
		// Both values empty picks the primary scope. Both null matches neither test and leaves the
		// texture and texts as they were. Any other non-null pair shows them with the secondary
		// scope.
		if(StaticVariables._wind==string.Empty && StaticVariables._dis==string.Empty)		
			_scope.texture = _primaryScope;
		else if(StaticVariables._wind!=null && StaticVariables._dis!=null){
			_wind.text = StaticVariables._wind;
			_dis.text = StaticVariables._dis;
			_scope.texture = _secondaryScope;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void NextLevel(){
		// Capped at 15, the last level; at 15 the number stays 15.
		if(StaticVariables._levelNumber < 15){
			StaticVariables._levelNumber++;
		}
		LoadingGame.levelname = "GunSelectAfterLevelComplete";
		Application.LoadLevel("Loading");
	}
	
	IEnumerator SetScore(){
		yield return new WaitForSeconds(0.5f);
		// Counts 0, 30, 60 … 3000 in 101 steps about 0.01 s apart, after a half-second pause.
		for(int i = 0; i <= 100; i ++){
			_missionReward.text = (i * 30).ToString();
			yield return new WaitForSeconds(0.01f);
		}
	}
}
