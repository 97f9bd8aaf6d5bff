/*
 * Shows or hides a character's accessory models once, in Start. Each renderer's enabled state is
 * set from the matching flag in the _characterWearing of the CharacterController on this object or
 * a parent.
 */
using UnityEngine;

public class ChracterElements : MonoBehaviour {

	public GameObject	_hat;
	public GameObject	_tie;
	public GameObject	_gogle;
	public GameObject	_bag;
	public GameObject	_girlHair;
	public GameObject	_funkyHair;
	public GameObject	_helmet;
	public GameObject	_ribban;
	public GameObject	_headPhones;
	public GameObject	_horseRiderCap;
	public GameObject	_suitCase;
	public GameObject	_knife;
	public GameObject	_smallGun;
	public GameObject	_bigGun;


	private ChatracterWearingObjects _characterWearing;
	void Start()
	{
		// Flags are read only here. A flag, such as _knife set by the psycoRun case in
		// CharacterController.Start, only has an effect if it is set before this runs. All
		// fourteen accessory fields must be assigned.
		_characterWearing = transform.GetComponentInParent<CharacterController>()._characterWearing;
		_hat.renderer.enabled 				= _characterWearing.hat;
		_gogle.renderer.enabled 			= _characterWearing.glasses;
		_tie.renderer.enabled 				= _characterWearing.tie;
		_bag.renderer.enabled 				= _characterWearing.bag;
		_girlHair.renderer.enabled 			= _characterWearing.girlHair;
		_funkyHair.renderer.enabled 		= _characterWearing.funkyhiar;
		_helmet.renderer.enabled 			= _characterWearing.helmet;
		_headPhones.renderer.enabled 		= _characterWearing.headPhone;
		_horseRiderCap.renderer.enabled 	= _characterWearing.horceRideHat;
		_ribban.renderer.enabled 			= _characterWearing.ribban;
		_suitCase.renderer.enabled 			= _characterWearing._suitCase;
		_knife.renderer.enabled 			= _characterWearing._knife;
		_smallGun.renderer.enabled 			= _characterWearing._smallGun;
		_bigGun.renderer.enabled 			= _characterWearing._bigGun;
	}
}
