/*
 * Static fields keep the current level, theme, progress, settings and per-level hints while scenes
 * change, since they outlive any one scene. Two serializable classes of flags describe a
 * character's animations and carried items.
 */
using UnityEngine;

/// <summary>
/// Game state shared between the scenes; the progress in it is saved in PlayerPrefs.
/// </summary>
public class StaticVariables {
	public static eGamePage mGamePage;
	public static string ThemeName;
	public static int _levelNumber;
	/// <summary>
	/// The count of open levels for Theme1, Theme2 and Theme3, from 1 to 15.
	/// </summary>
	public static int _unlockedLevels1;
	public static int _unlockedLevels2;
	public static int _unlockedLevels3;
	/// <summary>
	/// Ten slots; all "1" means every gun is owned.
	/// </summary>
	public static string _unlockedGuns;
	public static int _selectedGunNumber;
	public static int _scoreVal;
	public static string ratePopUpAlreadyShown;
	
	public static bool soundOff;
	public static bool tilting;
	public static bool forMobile;
	public static bool helpPopupShown;
	
	public static int _camNumber;
	/// <summary>
	/// Set from the active level and emptied by LevelWin and LevelFail; an empty pair picks the
	/// primary scope.
	/// </summary>
	public static string _wind;
	public static string _dis;
	public static bool dayMode;
	public static bool killWithOneBullet;
}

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
