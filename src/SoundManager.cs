using UnityEngine;

/// <summary>
/// Scene singleton for music and sound effects; everything is muted while StaticVariables.soundOff.
/// </summary>
public class SoundManager : MonoBehaviour {
	public static SoundManager _soundManager;
	
	public AudioSource _music;
	public AudioSource _conversation;
	public AudioClip _menuClip;
	public AudioClip _playAreaClip;
	public AudioClip _conversationClip;
	public AudioClip _levelWinClip;
	public AudioClip _levelFailClip;
	
	void OnEnable(){
		if(_soundManager == null){
			_soundManager = this;
		}
	}
	
	void OnDisable(){
		if(_soundManager == this){
			_soundManager = null;
		}
	}
	
	void Update(){
		Mute();
	}
	
	void Mute(){
		_music.mute = StaticVariables.soundOff;
		_conversation.mute = StaticVariables.soundOff;
	}
	
	public void OnMenu(){
		PlayMusic(_menuClip);
	}
	
	public void OnPlayArea(){
		PlayMusic(_playAreaClip);
	}
	
	void PlayMusic(AudioClip _clip){
		Mute();
		_music.clip = _clip;
		_music.loop = true;
		_music.Play();
	}
	
	/// <summary>
	/// Starts the looping conversation; a call while it plays leaves it running.
	/// </summary>
	public void SetConvertation(){
		Mute();
		if(!_conversation.isPlaying){
			_conversation.clip = _conversationClip;
			_conversation.loop = true;
			_conversation.Play();
		}
	}
	
	public void OnLevelWin(){
		Mute();
		_music.PlayOneShot(_levelWinClip);
	}
	
	public void OnLevelFail(){
		Mute();
		_music.PlayOneShot(_levelFailClip);
	}
}
