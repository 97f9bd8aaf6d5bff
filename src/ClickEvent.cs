using UnityEngine;

/// <summary>
/// The script on each GUI button: a click passes the button's name to ClickEventManager.
/// </summary>
public class ClickEvent : MonoBehaviour {
	// Set only on the SOUND button, which carries the tag "ClickEventPrefab".
	public Texture _onTexture;
	public Texture _offTexture;
	
	void Start(){
		if(_onTexture != null){
			ChangeTexture();
		}
	}
	
	void OnMouseUpAsButton(){
		ClickEventManager.CheckGUIClick(name, gameObject);
	}
	
	void ChangeTexture(){
		guiTexture.texture = StaticVariables.soundOff ? _offTexture : _onTexture;
	}
}
