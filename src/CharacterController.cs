/*
 * Drives one scripted level character. On start it joins the game manager's character list,
 * optionally spawns its model as a child, and pushes the _animationToPlay flags into the Animator.
 * Each frame a walking character paces between its start position and _endPoint, and a rope
 * climber or a character killed on a rope moves up or down. ScareAndRun either switches the
 * character to a faster run toward the scene object named "EndPoint" or, when levelFailifFind is
 * set, plays an alert and fails the level three seconds later. Dead stops movement, makes
 * characters within 15 units flee, and asks the manager to remove this one.
 */
using UnityEngine;

public class CharacterController : MonoBehaviour {


	public ChatracterAnimations 		_animationToPlay;
	public ChatracterWearingObjects 	_characterWearing;
	public Transform			 		_endPoint;

	public float 						walkspeed				= 5;

	/// <summary>
	/// World position captured in Start and used as the target of the return leg.
	/// </summary>
	private Vector3 					_startPoint;
	/// <summary>
	/// Distance from the start position to _endPoint. The return leg ends once the distance to
	/// _endPoint reaches this value again. It is set only in Start when walk is set and in
	/// ScareAndRun, so otherwise it stays 0 and the character stops within 5 units of _endPoint.
	/// </summary>
	private float 						startDis;

	/// <summary>
	/// True while heading back to _startPoint. It is set within 5 units of _endPoint and cleared
	/// when the distance to _endPoint is no longer below startDis.
	/// </summary>
	private bool 						moveBak;

	public Animator _animator;
	public GameObject					_characterPrefab;

	public bool							defaultWalk				= true;
	public bool							canNotRun				= false;
	public bool							levelFailifFind;

	public bool						walkNoLoop;
	/// <summary>
	/// Set by Dead for a climbing character, after which Update lowers it at 5 units per second.
	/// </summary>
	private bool 				deadFromClimbRope = false;

	void Start()
	{
		if(GameManager._manager != null)
		{
			GameManager._manager._characters.Add(this);	
		}

		if(_characterPrefab != null)
		{
			// The model is parented at local origin with zero rotation, so the
			// GetComponentInChildren call below finds its Animator.
			GameObject _tempChar = Instantiate(_characterPrefab) as GameObject;
			_tempChar.transform.parent = transform;
			_tempChar.transform.localPosition = Vector3.zero;
			_tempChar.transform.localRotation = Quaternion.Euler(Vector3.zero);
		}
		_animator = transform.GetComponentInChildren<Animator>();

		_startPoint = transform.position;


		// Random.Range with int arguments excludes the upper bound, so the death variant is 0 to
		// 5.
		_animationToPlay.deadNumber = Random.Range(0,6);
		_animator.SetInteger("DeadNumber",_animationToPlay.deadNumber);

		// Special poses are applied before the base flags. An idle character has defaultWalk
		// turned off so it does not pace.
		SetDifferentAnimsState();
		SetState();
		if(_animationToPlay.idle)
			defaultWalk = false;
		if(_animationToPlay.walk)
			startDis = Vector3.Distance(transform.position,_endPoint.position);
		
		//for hide
		if(_animationToPlay.hide)
		{
			// Rotates the parent by -30 degrees about z and back over 3 seconds in a ping-pong
			// loop, which Dead stops. This needs the character to have a parent.
			iTween.RotateAdd(transform.parent.gameObject,iTween.Hash("z",-30f,"time",3,"easetype",iTween.EaseType.easeOutSine,"looptype",iTween.LoopType.pingPong));
		}
		if(_animationToPlay.psycoRun)
		{
			// Sets the wearing flag that ChracterElements reads in its own Start to show the
			// knife.
			_characterWearing._knife = true;
		}

		if(_animationToPlay.girlTalking || _animationToPlay.talkingOnPhone || _animationToPlay.tellingSecret ||_animationToPlay.yelling)
		{
			SoundManager._soundManager.SetConvertation();
		}


	}


	void Update()
	{	
		// Pressing S scares this character directly.
		if(Input.GetKeyDown(KeyCode.S))
		{
			ScareAndRun();
		}
		if(_animationToPlay.walk || defaultWalk)
		{
			// Outbound leg: the target is flattened to the character's own height so LookAt turns
			// it only horizontally, then it moves forward at walkspeed units per second.
			if(Vector3.Distance(transform.position,_endPoint.position)>5 && !moveBak)
			{
				Vector3 _tempRef = _endPoint.position;
				_tempRef.y = transform.position.y;

				transform.LookAt(_tempRef);

				transform.Translate(Vector3.forward*Time.deltaTime*walkspeed);
			}
			else
			{
				moveBak = true;
				// Example: start 20 units from _endPoint gives startDis 20. The character walks
				// out to 5 units, walks back until it is 20 units away, clears moveBak and heads
				// out again.
				if(Vector3.Distance(transform.position,_endPoint.position) < startDis)
				{
					Vector3 _tempRef = _startPoint;
					_tempRef.y = transform.position.y;
					transform.LookAt(_tempRef);

					transform.Translate(Vector3.forward*Time.deltaTime*walkspeed);
				}
				else
				{
					moveBak = false;
				}
			}
		}
		if(_animationToPlay.climbingRope)
		{
			// Climbs at 0.8 units per second along the local up axis.
			transform.Translate(Vector3.up*Time.deltaTime*0.8f);
		}

		if(deadFromClimbRope)
		{
			transform.Translate(Vector3.up*Time.deltaTime*(-5));
		}

	}

	/// <summary>
	/// Only flags that are true are sent, and false flags leave the Animator's values untouched.
	/// Some poses are bools and others are one-shot triggers.
	/// </summary>
	void SetDifferentAnimsState () 
	{
		//with gun
		if(_animationToPlay.withGun)
		{
			_animator.SetBool("WithGun",_animationToPlay.withGun);
		}
		//climbing Rope
		if(_animationToPlay.climbingRope)
		{
			_animator.SetBool("ClimbingRope",_animationToPlay.climbingRope);

		}

		//Dancing
		if(_animationToPlay.dancing)
		{
			
			_animator.SetBool("Dancing",_animationToPlay.dancing);

		}

		//Sitting
		if(_animationToPlay.sitting)
		{
			_animator.SetTrigger("Sitting");
		}

		//psychoRun
		if(_animationToPlay.psycoRun)
		{
			_animator.SetBool("PsycoRun",_animationToPlay.psycoRun);
		}

		//Talking On Phone
		if(_animationToPlay.talkingOnPhone)
		{
			_animator.SetBool("TalkingOnPhone",_animationToPlay.talkingOnPhone);
		}

		//girlTalking
		if(_animationToPlay.girlTalking)
		{
			_animator.SetBool("GirlTalking",_animationToPlay.girlTalking);
		}

		//tellingSecret
		if(_animationToPlay.tellingSecret)
		{
			_animator.SetTrigger("TellingSecret");
		}
		//sitOnRoad
		if(_animationToPlay.sitOnRoad)
		{
			_animator.SetTrigger("SittingOnRoad");
		}

		//Yelling
		if(_animationToPlay.yelling)
		{
			_animator.SetTrigger("YellingTrigger");
		}
		//Hanging
		if(_animationToPlay.hanging)
		{
			_animator.SetBool("Hanging",_animationToPlay.hanging);
		}
	}

	/// <summary>
	/// Clears only the Animator's Idle bool, while _animationToPlay.idle keeps its value.
	/// </summary>
	public void SetIdleNumber () 
	{
		_animator.SetBool("Idle",false);
	}

	/// <summary>
	/// Writes all seven base flags, false ones included, so calling it after changing flags also
	/// turns off the others.
	/// </summary>
	public void SetState () 
	{
		_animator.SetBool("Run",_animationToPlay.run);
		_animator.SetBool("Walk",_animationToPlay.walk);
		_animator.SetBool("Dead",_animationToPlay.dead);
		_animator.SetBool("Idle",_animationToPlay.idle);
		_animator.SetBool("Crouch",_animationToPlay.crouch);
		_animator.SetBool("Shoot",_animationToPlay.shoot);
		_animator.SetBool("SlowRun",_animationToPlay.slowRun);


	}

	public void ScareAndRun()
	{
		// canNotRun blocks fleeing unless levelFailifFind is set, which always takes precedence.
		if(canNotRun && !levelFailifFind)
		{
			return;
		}
		if(levelFailifFind)
		{
			// Stops pacing and plays Alert. After runs 3 seconds later by name through Invoke.
			_animationToPlay.walk = false;
			_animator.SetBool("Walk",false);
			defaultWalk = false;
			_animator.SetTrigger("Alert");
			Invoke("After",3);
			return;
		}
		_animationToPlay.slowRun = true;
		_animationToPlay.idle = false;
		_animationToPlay.dancing = false;

		SetState();
		// The character runs at 10 units per second toward the object named "EndPoint". startDis
		// is measured from the current position, so the return leg ends near the spot where it was
		// scared.
		walkspeed = 10;
		SoundManager._soundManager.SetConvertation();
		_endPoint = GameObject.Find("EndPoint").transform;
		defaultWalk = true;
		startDis = Vector3.Distance(transform.position,_endPoint.position);
	}

	void After()
	{
		// The level fails only if the character was not killed during the 3-second alert.
		if(!_animationToPlay.dead)
		{
			transform.LookAt(Camera.main.transform);
			GameManager._manager._status = GameManager.GameStatus.fail;
			GameManager._manager.LevelFail();
		}
	}

	public void Dead (GameObject _obj) 
	{
		if(_animationToPlay.climbingRope)
		{
			_animationToPlay.climbingRope = false;

			// Freezes the climbing animation, and Update then drops the body.
			_animator.speed = 0;
			deadFromClimbRope = true;
		}

		// Later ScareAndRun calls then return early unless levelFailifFind is set.
		canNotRun = true;
		transform.position += new Vector3(0,0.15f,0);
		_animationToPlay.dead = true;
		_animator.SetBool("Dead",_animationToPlay.dead);

		_animationToPlay.run = false;
		_animator.SetBool("Run",_animationToPlay.run);

		_animationToPlay.walk = false;
		_animator.SetBool("Walk",_animationToPlay.walk);

		_animationToPlay.dancing = false;
		_animator.SetBool("Dancing",_animationToPlay.dancing);
		// With speed 0, Update's Translate no longer moves it even while defaultWalk stays true.
		walkspeed = 0;



		if(_animationToPlay.hide)
		{
			iTween.Stop(transform.parent.gameObject);
		}

		// Nearby characters are scared before this one is removed from the manager.
		CheckAllNearByCharactersAndRun();


		GameManager._manager.DeleteCharacter(this.gameObject);
	}

	void CheckAllNearByCharactersAndRun()
	{
		foreach(CharacterController tempCharacterController in GameManager._manager._characters)
		{

			if(tempCharacterController != this)
			{
				float dist =  Vector3.Distance(this.transform.position, tempCharacterController.transform.position);

				// Straight-line distance. Each character scared this way applies its own canNotRun
				// and levelFailifFind rules, so a nearby one with levelFailifFind starts the fail
				// countdown.
				if(dist < 15)
				{
					tempCharacterController.ScareAndRun();
				
				}
			}
		}
	}
}
