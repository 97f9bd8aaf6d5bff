/*
 * Holds one level's settings. On enable it publishes camera, wind, distance and day mode to
 * StaticVariables; on Start it fills in GameManager's target count, description and hint, then
 * freezes time.
 */
using UnityEngine;

public class LevelTextandtarget : MonoBehaviour {
	public string _levelDescriptionText;
	public int _levelTargetCount;
	public int _fontSize;
	public int _targetTime;
	public int _cameraNumber;
	public bool dayMode;
	public bool killwithOneBullet;
	
	public string _extraDis;
	public string _extraWind;
	
	void OnEnable(){
		StaticVariables._camNumber = _cameraNumber;
		StaticVariables._wind = _extraWind;
		StaticVariables._dis = _extraDis;
		
		StaticVariables.dayMode = dayMode;
	}
	
    void Start()
    {
        GameManager._manager.targetCountOnLevel = _levelTargetCount;
        GameManager._manager._description.text = _levelDescriptionText;
        GameManager._manager._LevelNo.text = "Level : " + StaticVariables._levelNumber;

        // A hint shows when either value is set, and a missing wind reads "0"; distance "300"
        // alone gives "Distance: 300 … Wind: 0".
        if (_extraDis != string.Empty || _extraWind != string.Empty)
        {
            if (_extraWind == string.Empty)
            {
                _extraWind = "0";
            }
            GameManager._manager._hint.text = "Distance: " + _extraDis + "                 Wind: " + _extraWind;
            GameManager._manager._hintTexture.enabled = true;
        }
        else
        {
            GameManager._manager._hintTexture.enabled = false;
            GameManager._manager._hint.text = string.Empty;
        }
        // The level opens with time frozen, until something sets the scale back.
        Time.timeScale = 0;
        StaticVariables.killWithOneBullet = killwithOneBullet;
        After();
    }
	
	void After(){
		if(_fontSize != 0){
			GameManager._manager._description.fontSize = _fontSize;
		}
		// "Find A-Kill B" becomes "Find A\nKill B\n"; every part ends with a newline, even when
		// there is no dash.
		string[] _lines = new string[] { _levelDescriptionText };
		if(_levelDescriptionText.Contains("-")){
			_lines = _levelDescriptionText.Split('-');
		}
		string _text = string.Empty;
		for(int i = 0; i < _lines.Length; i ++){
			 _text = _text + _lines[i] + "\n";
		}
		GameManager._manager._description.text = _text;
	}
}
