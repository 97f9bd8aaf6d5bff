using UnityEngine;

/// <summary>
/// Activates the root of level StaticVariables._levelNumber inside the theme scene on Awake, so that
/// its LevelTextandtarget.OnEnable runs before GameManager.Start.
/// </summary>
public class LevelManager : MonoBehaviour {
	public GameObject[] _levels;
	
	void Awake () {
		_levels[StaticVariables._levelNumber - 1].SetActive(true);
	}
	
	void Start () {

	}
	
	void Update () {
	
	}
}
