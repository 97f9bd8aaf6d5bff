using UnityEngine;

/// <summary>
/// On a level's main camera: zooms, turns the view by dragging or tilting, and shoots along it.
/// </summary>
public class CameraController : MonoBehaviour {
	// GameManager sets these for the kill-cam zoom when the last target falls.
	public static float _targetFieldOfView;
	public static float speed;
	
	public float _normalFieldOfView = 60;
	public float _zoomFieldOfView = 20;
	// Degrees per second at full tilt.
	public float _tiltSpeed = 60;
	
	private float _lastShotTime = -1000;
	
	void Start () {
		_targetFieldOfView = _normalFieldOfView;
		speed = 5;
	}
	
	void Update () {
		camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, _targetFieldOfView, Time.deltaTime * speed);
		if(GameManager._manager.acclometer){
			Turn(Input.acceleration.x * _tiltSpeed * Time.deltaTime, Input.acceleration.y * _tiltSpeed * Time.deltaTime);
		}
		else if(Input.GetMouseButton(0)){
			// One degree per unit of the mouse axes.
			Turn(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
		}
	}
	
	/// <summary>
	/// Turns right by x degrees about the vertical and up by y degrees, with no roll.
	/// </summary>
	void Turn(float x, float y){
		transform.rotation = Quaternion.Euler(0, x, 0) * transform.rotation * Quaternion.Euler(-y, 0, 0);
	}
	
	void ZoomCamera(){
		_targetFieldOfView = _targetFieldOfView == _zoomFieldOfView ? _normalFieldOfView : _zoomFieldOfView;
	}
	
	/// <summary>
	/// Fires while the level is playing and the equipped gun has reloaded; a living character under
	/// the scope's centre dies.
	/// </summary>
	void ShootBullet(){
		if(GameManager._manager._status != GameManager.GameStatus.playing || Time.time < _lastShotTime + GameManager._manager._gunReloadTimes[StaticVariables._selectedGunNumber]){
			return;
		}
		_lastShotTime = Time.time;
		RaycastHit _hit;
		if(Physics.Raycast(transform.position, transform.forward, out _hit)){
			CharacterController _character = _hit.transform.GetComponentInParent<CharacterController>();
			if(_character != null && !_character._animationToPlay.dead){
				Instantiate(GameManager._manager._bloodEffect, _hit.point, Quaternion.identity);
				_character.Dead(_character.gameObject);
			}
		}
	}
}
