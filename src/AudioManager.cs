/*
 * Plays the game's sounds and keeps its object alive across scene loads. Awake finds one child
 * object per sound by name, plus three children for each sound that can fire in quick succession,
 * and restores the saved audio mode from PlayerPrefs. Start keeps the object across loads and
 * applies that mode, which sets the global listener volume and starts or stops the title music.
 * Game code calls the play methods through the static instance. The rotating methods cycle a
 * counter 1, 2, 3 so back-to-back calls use different sources, and some of them skip a source that
 * is still playing.
 */
using UnityEngine;

public class AudioManager: MonoBehaviour {

	//access: AudioManager.instance.
	private static AudioManager l_Instance = null;
	/// <summary>
	/// Resolves the manager lazily. The first scene object of this type is cached; if none exists,
	/// a new GameObject named "Audio Manager" is created with this component added. The editor log
	/// appears only when this is called outside play mode.
	/// </summary>
	public static AudioManager instance
	{
		get
		{
		if ( l_Instance == null)
		{
			// find the manager in the scene
			l_Instance = FindObjectOfType( typeof(AudioManager) ) as AudioManager;
			if ( l_Instance == null)
			{
				if ( Application.isEditor && !Application.isPlaying)
					Debug.Log( "Need an AudioManagerin the scene.");
				l_Instance = new GameObject( "Audio Manager" ).AddComponent( typeof(AudioManager) ) as AudioManager;
			}
		}
		return l_Instance;
		}
	}


	private GameObject achievementSound;
	/// <summary>
	/// Public, but Awake overwrites it with the child lookup, so an inspector assignment does not
	/// last.
	/// </summary>
	public GameObject boomExplosionSound;
	private GameObject buttonCancelSound;
	private GameObject buttonSound;
	private GameObject decoyHeartSound;
	private GameObject homingLockSound;
	private GameObject iceStartSound;
	private GameObject lifterSound;
	private GameObject sphereLaunchHeavySound;
	private GameObject sphereLaunchSound;
	private GameObject splitterSound;

	private GameObject buySound1;
	private GameObject buySound2;
	private GameObject buySound3;
	private GameObject cooldownCompleteSound1;
	private GameObject cooldownCompleteSound2;
	private GameObject cooldownCompleteSound3;
	private GameObject cubeExplosionSound1;
	private GameObject cubeExplosionSound2;
	private GameObject cubeExplosionSound3;
	private GameObject cubeGiantSound1;
	private GameObject cubeGiantSound2;
	private GameObject cubeGiantSound3;
	private GameObject cubeLargeSound1;
	private GameObject cubeLargeSound2;
	private GameObject cubeLargeSound3;
	private GameObject damageSound1;
	private GameObject damageSound2;
	private GameObject damageSound3;
	private GameObject iceCubeSound1;
	private GameObject iceCubeSound2;
	private GameObject iceCubeSound3;
	private GameObject sphereBounceHeavySound1;
	private GameObject sphereBounceHeavySound2;
	private GameObject sphereBounceHeavySound3;
	private GameObject sphereBounceSound1;
	private GameObject sphereBounceSound2;
	private GameObject sphereBounceSound3;
	private GameObject starBlingSound1;
	private GameObject starBlingSound2;
	private GameObject starBlingSound3;
	private GameObject titleMusic;

	/// <summary>
	/// Rotation counters, one for each three-source sound; each holds 1, 2 or 3 and picks which
	/// source plays next.
	/// </summary>
	private int buyNum = 1;
	private int cooldownCompleteNum = 1;
	private int cubeExplosionNum = 1;
	private int cubeGiantNum = 1;
	private int cubeLargeNum = 1;
	private int damageNum = 1;
	private int iceCubeNum = 1;
	private int sphereBounceHeavyNum = 1;
	private int sphereBounceNum = 1;
	private int starBlingNum = 1;


	private float currentMusicTime;
	public bool audioOn = true;
	/// <summary>
	/// Audio mode: 1 is sound on with title music, 0 is muted, and 2 is sound on with the title
	/// music stopped. SetAudio keeps it in sync with the "audioSet" PlayerPrefs key.
	/// </summary>
	public int audioSet = 1;

	void Awake()
	{
		// Every named child must exist under this object. Transform.Find returns null for a
		// missing child, and the .gameObject access then throws, which stops Awake.
		achievementSound = base.transform.Find("achievementSound").gameObject;
		boomExplosionSound = base.transform.Find("boomExplosionSound").gameObject;
		buttonCancelSound = base.transform.Find("buttonCancelSound").gameObject;
		buttonSound = base.transform.Find("buttonSound").gameObject;
		decoyHeartSound = base.transform.Find("decoyHeartSound").gameObject;
		homingLockSound = base.transform.Find("homingLockSound").gameObject;
		iceStartSound = base.transform.Find("iceStartSound").gameObject;
		lifterSound = base.transform.Find("lifterSound").gameObject;
		sphereLaunchHeavySound = base.transform.Find("sphereLaunchHeavySound").gameObject;
		sphereLaunchSound = base.transform.Find("sphereLaunchSound").gameObject;
		splitterSound = base.transform.Find("splitterSound").gameObject;

		buySound1 = base.transform.Find("buySound1").gameObject;
		buySound2 = base.transform.Find("buySound2").gameObject;
		buySound3 = base.transform.Find("buySound3").gameObject;
		cooldownCompleteSound1 = base.transform.Find("cooldownCompleteSound1").gameObject;
		cooldownCompleteSound2 = base.transform.Find("cooldownCompleteSound2").gameObject;
		cooldownCompleteSound3 = base.transform.Find("cooldownCompleteSound3").gameObject;
		cubeExplosionSound1 = base.transform.Find("cubeExplosionSound1").gameObject;
		cubeExplosionSound2 = base.transform.Find("cubeExplosionSound2").gameObject;
		cubeExplosionSound3 = base.transform.Find("cubeExplosionSound3").gameObject;
		cubeGiantSound1 = base.transform.Find("cubeGiantSound1").gameObject;
		cubeGiantSound2 = base.transform.Find("cubeGiantSound2").gameObject;
		cubeGiantSound3 = base.transform.Find("cubeGiantSound3").gameObject;
		cubeLargeSound1 = base.transform.Find("cubeLargeSound1").gameObject;
		cubeLargeSound2 = base.transform.Find("cubeLargeSound2").gameObject;
		cubeLargeSound3 = base.transform.Find("cubeLargeSound3").gameObject;
		damageSound1 = base.transform.Find("damageSound1").gameObject;
		damageSound2 = base.transform.Find("damageSound2").gameObject;
		damageSound3 = base.transform.Find("damageSound3").gameObject;
		iceCubeSound1 = base.transform.Find("iceCubeSound1").gameObject;
		iceCubeSound2 = base.transform.Find("iceCubeSound2").gameObject;
		iceCubeSound3 = base.transform.Find("iceCubeSound3").gameObject;
		sphereBounceHeavySound1 = base.transform.Find("sphereBounceHeavySound1").gameObject;
		sphereBounceHeavySound2 = base.transform.Find("sphereBounceHeavySound2").gameObject;
		sphereBounceHeavySound3 = base.transform.Find("sphereBounceHeavySound3").gameObject;
		sphereBounceSound1 = base.transform.Find("sphereBounceSound1").gameObject;
		sphereBounceSound2 = base.transform.Find("sphereBounceSound2").gameObject;
		sphereBounceSound3 = base.transform.Find("sphereBounceSound3").gameObject;
		starBlingSound1 = base.transform.Find("starBlingSound1").gameObject;
		starBlingSound2 = base.transform.Find("starBlingSound2").gameObject;
		starBlingSound3 = base.transform.Find("starBlingSound3").gameObject;
		titleMusic = base.transform.Find("titleMusic").gameObject;

		//load up stored audio volume toggle
		if (!PlayerPrefs.HasKey("audioSet"))
		{
			// A first run with no saved key starts in mode 1: full sound with music.
			audioSet = 1;
		}
		else
		{
			audioSet = PlayerPrefs.GetInt("audioSet");
		}
	}

	void Start()
	{
		// A manager that finds another one already kept across loads removes itself, so only one
		// plays.
		if (instance != this)
		{
			Destroy(this.gameObject);
			return;
		}
		DontDestroyOnLoad(this.gameObject);
		// Applying the mode saves it again and, in mode 1, starts the title music as soon as the
		// manager starts.
		SetAudio(audioSet);
	}

	/// <summary>
	/// Accepts 0, 1 or 2; any other value changes nothing but still writes the current mode back to
	/// PlayerPrefs. Mode 0 only silences the listener and leaves the music playing at zero volume,
	/// so switching from 0 to 1 calls Play on the title music again, which restarts it from the
	/// beginning.
	/// </summary>
	public void SetAudio(int toggler)
	{
		//on
		if(toggler == 1)
		{
			AudioListener.volume = 1f;
			titleMusic.GetComponent<AudioSource>().Play();
			audioSet = 1;
		}
		//off
		else if(toggler == 0)
		{
			AudioListener.volume = 0f;
			audioSet = 0;
		}
		//quiet
		else if(toggler == 2)
		{
			AudioListener.volume = 1f;
			titleMusic.GetComponent<AudioSource>().Stop();
			audioSet = 2;
		}

		// Stores the mode that Awake reads back on the next launch.
		PlayerPrefs.SetInt("audioSet", audioSet);
	}

	/// <summary>
	/// Single-source sounds: calling one again while it plays restarts that source from the start.
	/// </summary>
	public void playAchievementSound()
	{
		achievementSound.GetComponent<AudioSource>().Play();
	}

	public void playBoomExplosionSound()
	{
		boomExplosionSound.GetComponent<AudioSource>().Play();
	}

	public void playButtonCancelSound()
	{
		buttonCancelSound.GetComponent<AudioSource>().Play();
	}

	public void playButtonSound()
	{
		buttonSound.GetComponent<AudioSource>().Play();
	}

	public void playDecoyHeartSound()
	{
		decoyHeartSound.GetComponent<AudioSource>().Play();
	}

	public void playHomingLockSound()
	{
		homingLockSound.GetComponent<AudioSource>().Play();
	}

	public void playIceStartSound()
	{
		iceStartSound.GetComponent<AudioSource>().Play();
	}

	public void playLifterSound()
	{
		lifterSound.GetComponent<AudioSource>().Play();
	}

	public void playSphereLaunchHeavySound()
	{
		sphereLaunchHeavySound.GetComponent<AudioSource>().Play();
	}

	public void playSphereLaunchSound()
	{
		sphereLaunchSound.GetComponent<AudioSource>().Play();
	}

	public void playSplitterSound()
	{
		splitterSound.GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Plays the source chosen by buyNum, then advances buyNum and wraps 3 back to 1. Three quick
	/// purchases play buySound1, buySound2 and buySound3, and a fourth returns to buySound1. The
	/// cooldown, explosion, damage, ice and bounce methods below follow the same pattern.
	/// </summary>
	public void playBuySound()
	{
		if(this.buyNum == 1)
		{
			buySound1.GetComponent<AudioSource>().Play();
		}
		else if(this.buyNum == 2)
		{
			buySound2.GetComponent<AudioSource>().Play();
		}
		else if(this.buyNum == 3)
		{
			buySound3.GetComponent<AudioSource>().Play();
		}

		buyNum++;
		if(this.buyNum > 3)
		{
			buyNum = 1;
		}
	}

	public void playCooldownCompleteSound()
	{
		if(this.cooldownCompleteNum == 1)
		{
			cooldownCompleteSound1.GetComponent<AudioSource>().Play();
		}
		else if(this.cooldownCompleteNum == 2)
		{
			cooldownCompleteSound2.GetComponent<AudioSource>().Play();
		}
		else if(this.cooldownCompleteNum == 3)
		{
			cooldownCompleteSound3.GetComponent<AudioSource>().Play();
		}
		
		cooldownCompleteNum++;
		if(this.cooldownCompleteNum > 3)
		{
			cooldownCompleteNum = 1;
		}
	}

	public void playCubeExplosionSound()
	{
		if(this.cubeExplosionNum == 1)
		{
			cubeExplosionSound1.GetComponent<AudioSource>().Play();
		}
		else if(this.cubeExplosionNum == 2)
		{
			cubeExplosionSound2.GetComponent<AudioSource>().Play();
		}
		else if(this.cubeExplosionNum == 3)
		{
			cubeExplosionSound3.GetComponent<AudioSource>().Play();
		}
		
		cubeExplosionNum++;
		if(this.cubeExplosionNum > 3)
		{
			cubeExplosionNum = 1;
		}
	}

	/// <summary>
	/// Like playCubeLargeSound, a busy source is skipped rather than restarted. The volume is
	/// written to the source each time it plays, and that level stays on the source for later
	/// plays.
	/// </summary>
	public void playCubeGiantSound(float soundVolume, bool isPitched)
	{
		if(this.cubeGiantNum == 1 && !cubeGiantSound1.GetComponent<AudioSource>().isPlaying)
		{
			cubeGiantSound1.GetComponent<AudioSource>().volume = soundVolume;
			cubeGiantSound1.GetComponent<AudioSource>().Play();
		}
		else if(this.cubeGiantNum == 2 && !cubeGiantSound2.GetComponent<AudioSource>().isPlaying)
		{
			cubeGiantSound2.GetComponent<AudioSource>().volume = soundVolume;
			cubeGiantSound2.GetComponent<AudioSource>().Play();
		}
		else if(this.cubeGiantNum == 3 && !cubeGiantSound3.GetComponent<AudioSource>().isPlaying)
		{
			cubeGiantSound3.GetComponent<AudioSource>().volume = soundVolume;
			cubeGiantSound3.GetComponent<AudioSource>().Play();
		}
		// Advances even when nothing played, so a call that lands on a busy source is dropped and
		// the next call tries the following source.
		cubeGiantNum++;
		if(this.cubeGiantNum > 3)
		{
			cubeGiantNum = 1;
		}
	}

	/// <summary>
	/// With cubeLargeNum at 2 and source 2 still sounding, the call plays nothing and the counter
	/// moves to 3. The volume argument, such as 0.3 or 0.1 from the floor thud and its echo, is set
	/// on the chosen source just before it plays.
	/// </summary>
	public void playCubeLargeSound(float soundVolume)
	{
		//puts in a cooldown (playing = false)
		if(this.cubeLargeNum == 1 && !cubeLargeSound1.GetComponent<AudioSource>().isPlaying)
		{
			cubeLargeSound1.GetComponent<AudioSource>().volume = soundVolume;
			cubeLargeSound1.GetComponent<AudioSource>().Play();
		}
		else if(this.cubeLargeNum == 2 && !cubeLargeSound2.GetComponent<AudioSource>().isPlaying)
		{
			cubeLargeSound2.GetComponent<AudioSource>().volume = soundVolume;
			cubeLargeSound2.GetComponent<AudioSource>().Play();
		}
		else if(this.cubeLargeNum == 3 && !cubeLargeSound3.GetComponent<AudioSource>().isPlaying)
		{
			cubeLargeSound3.GetComponent<AudioSource>().volume = soundVolume;
			cubeLargeSound3.GetComponent<AudioSource>().Play();
		}

		cubeLargeNum++;
		if(this.cubeLargeNum > 3)
		{
			cubeLargeNum = 1;
		}
	}

	/// <summary>
	/// No busy check: if all three damage sources are still sounding, a fourth call restarts
	/// damageSound1.
	/// </summary>
	public void playDamageSound()
	{
		if(this.damageNum == 1)
		{
			damageSound1.GetComponent<AudioSource>().Play();
		}
		else if(this.damageNum == 2)
		{
			damageSound2.GetComponent<AudioSource>().Play();
		}
		else if(this.damageNum == 3)
		{
			damageSound3.GetComponent<AudioSource>().Play();
		}
		
		damageNum++;
		if(this.damageNum > 3)
		{
			damageNum = 1;
		}
		
	}

	public void playIceCubeSound()
	{
		if(this.iceCubeNum == 1)
		{
			iceCubeSound1.GetComponent<AudioSource>().Play();
		}
		else if(this.iceCubeNum == 2)
		{
			iceCubeSound2.GetComponent<AudioSource>().Play();
		}
		else if(this.iceCubeNum == 3)
		{
			iceCubeSound3.GetComponent<AudioSource>().Play();
		}
		
		iceCubeNum++;
		if(this.iceCubeNum > 3)
		{
			iceCubeNum = 1;
		}
	}

	public void playSphereBounceHeavySound()
	{
		if(this.sphereBounceHeavyNum == 1)
		{
			sphereBounceHeavySound1.GetComponent<AudioSource>().Play();
		}
		else if(this.sphereBounceHeavyNum == 2)
		{
			sphereBounceHeavySound2.GetComponent<AudioSource>().Play();
		}
		else if(this.sphereBounceHeavyNum == 3)
		{
			sphereBounceHeavySound3.GetComponent<AudioSource>().Play();
		}
		sphereBounceHeavyNum++;
		if(this.sphereBounceHeavyNum > 3)
		{
			sphereBounceHeavyNum = 1;
		}
	}

	public void playSphereBounceSound()
	{
		if(this.sphereBounceNum == 1)
		{
			sphereBounceSound1.GetComponent<AudioSource>().Play();
		}
		else if(this.sphereBounceNum == 2)
		{
			sphereBounceSound2.GetComponent<AudioSource>().Play();
		}
		else if(this.sphereBounceNum == 3)
		{
			sphereBounceSound3.GetComponent<AudioSource>().Play();
		}

		sphereBounceNum++;
		if(this.sphereBounceNum > 3)
		{
			sphereBounceNum = 1;
		}
	}

	/// <summary>
	/// Skips a source that is still playing, as the cube sounds do, but leaves the volume as set on
	/// the source.
	/// </summary>
	public void playStarBlingSound()
	{
		if(this.starBlingNum == 1 && !starBlingSound1.GetComponent<AudioSource>().isPlaying)
		{
			starBlingSound1.GetComponent<AudioSource>().Play();
		}
		else if(this.starBlingNum == 2 && !starBlingSound2.GetComponent<AudioSource>().isPlaying)
		{
			starBlingSound2.GetComponent<AudioSource>().Play();
		}
		else if(this.starBlingNum == 3 && !starBlingSound3.GetComponent<AudioSource>().isPlaying)
		{
			starBlingSound3.GetComponent<AudioSource>().Play();
		}

		starBlingNum++;
		if(this.starBlingNum > 3)
		{
			starBlingNum = 1;
		}
	}
	

	/// <summary>
	/// 1 starts the title music only if it is not already playing, so repeated calls do not restart
	/// it; 0 stops it; other values do nothing. audioSet is not changed, so a call with 1 starts
	/// the music even in mode 2.
	/// </summary>
	public void playTitleMusic(int playz)
	{
		if(playz == 1 && !titleMusic.GetComponent<AudioSource>().isPlaying)
		{
			titleMusic.GetComponent<AudioSource>().Play();
		}
		else if(playz == 0)
		{
			titleMusic.GetComponent<AudioSource>().Stop();	
		}
		
	}
	

	void OnApplicationPause(bool tempbool)
	{
		if ((Application.loadedLevelName == "Main" || Application.loadedLevelName == "Title" || Application.loadedLevelName == "LevelSelect") && tempbool) {

				} else {
						}

	}

}
