/*
 * Shows a looping dot animation and, after at least three seconds, loads the scene named in
 * levelname once it is fully available, falling back to "Menu" when none was set.
 */
using UnityEngine;
using System.Collections;

public class LoadingGame : MonoBehaviour {
	public static string levelname;
	public GUIText _loadingText;
	// Use this for initialization
	void Start () {
		// Invoke and WaitForSeconds need a non-zero time scale.
		Time.timeScale = 1;
		Invoke("After",3);
		StartCoroutine(SetText("..."));
	}
	
	void After(){
		loadGame = true;
	}
	
	bool loadGame;
	// Update is called once per frame
	void Update () {
		if(levelname == null){
			levelname = "Menu";
		}
		if(loadGame && Application.GetStreamProgressForLevel(levelname) == 1){
			Application.LoadLevel(levelname);
		}
	}
	
	IEnumerator SetText(string _text){
		string _temp = string.Empty;
		for(int i = 0; i < _text.Length; i ++){
				_temp = _temp.Insert(i,_text[i].ToString());
				_loadingText.text = _temp;
				yield return new WaitForSeconds(0.2f);
		}
		StartCoroutine(SetText("..."));
	}
	
}
