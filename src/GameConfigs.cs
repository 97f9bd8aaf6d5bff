using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the ads between levels; reached through mee.
/// </summary>
public class GameConfigs : MonoBehaviour {
	public static GameConfigs mee;
	
	void OnEnable(){
		mee = this;
	}
	
	public void ShowAd(){
		if(Advertisement.IsReady()){
			Advertisement.Show();
		}
	}
}
