using UnityEngine;

/// <summary>
/// Serialized animation and wearable flags set per character in the Inspector.
/// </summary>
[System.Serializable]
public class ChatracterAnimations{
	public bool run;
	public bool walk;
	public bool dead;
	public bool idle;
	public bool dancing;
	public bool sitting;
	public bool crouch;
	public bool climbingRope;
	public bool shoot;
	public bool withGun;
	public bool psycoRun;
	public bool slowRun;
	public bool sitOnRoad;
	public bool yelling;
	public bool talkingOnPhone;
	public bool girlTalking;
	public bool tellingSecret;
	public bool hanging;
	public bool hide;
	public int deadNumber;
}

[System.Serializable]
public class ChatracterWearingObjects{
	public bool hat;
	public bool glasses;
	public bool tie;
	public bool bag;
	public bool girlHair;
	public bool horceRideHat;
	public bool funkyhiar;
	public bool helmet;
	public bool ribban;
	public bool headPhone;
	
	public bool _suitCase;
	public bool _knife;
	public bool _smallGun;
	public bool _bigGun;
}
