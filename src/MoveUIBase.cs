using UnityEngine;

/// <summary>
/// Moves its object between the local position it starts at and _endPosition in _moveTime seconds.
/// </summary>
public class MoveUIBase : MonoBehaviour {
	public Vector3 _endPosition;
	public float _moveTime = 0.5f;
	
	private Vector3 _startPosition;
	private bool _toEnd;
	// 0 at the start position, 1 at the end position.
	private float _progress;
	
	void Awake(){
		_startPosition = transform.localPosition;
	}
	
	public void CallStart(){
		_toEnd = true;
	}
	
	/// <summary>
	/// Heads back the other way, so two calls in a row keep the direction it had.
	/// </summary>
	public void Reverse(){
		_toEnd = !_toEnd;
	}
	
	void Update(){
		_progress = Mathf.Clamp01(_progress + (_toEnd ? 1 : -1) * Time.deltaTime / _moveTime);
		transform.localPosition = Vector3.Lerp(_startPosition, _endPosition, _progress);
	}
}
