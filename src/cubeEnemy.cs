/*
 * Runs one enemy cube. The cube moves by placing its child pusher object behind and below itself,
 * on the side away from a target. It loses hit points on collisions. When they run out, it spawns
 * a break-up prefab, shows score and checks kill-count achievements before destroying itself.
 * CubeState picks what Update does: move pushes, sploding starts a recovery or fade coroutine, and
 * the other states wait for a coroutine to set move again. Update also samples z every half second
 * to detect falling and re-pushes a moving cube that hasn't moved for three seconds. Icing halves
 * speed for about 30 seconds and makes fire cubes take large extra damage.
 */
using System;
using System.Collections;
using UnityEngine;

public class cubeEnemy : MonoBehaviour
{
	public cubeEnemy.CubeState cubeState;
	public cubeEnemy.CubeSize cubeSize;
	public GameObject cubeBreakSmall;
	/// <summary>
	/// Time.fixedTime of the last z sample. Together with zHold it produces zMovedSinceLastTime
	/// every 0.5 seconds.
	/// </summary>
	private float timeHold;
	private bool isFalling;
	private float zHold;
	/// <summary>
	/// Drop in z over the last half-second window. It is positive when z decreased, and a value
	/// above 0.75 sets isFalling.
	/// </summary>
	private float zMovedSinceLastTime;
	private GameObject pusher;
	private float xRot;
	private float yRot;
	private GameObject enemyTarget;
	private GameObject firstTarget;
	private float t;
	public Material iceMaterial;
	public Material cubeRed;
	private bool isIced;
	private float xPos;
	private float yPos;
	private float zPos;
	private float stuckTimeHold;
	private Vector3 stuckVectorHold;
	/// <summary>
	/// Hits subtract 1, 2 or 4 points, plus 16 to 19 more on an iced fire cube. The cube is
	/// destroyed at 0 or below.
	/// </summary>
	public int hitPoints = 1;
	/// <summary>
	/// Single-slot array holding the pusher child. MoveForward starts a new push only while that
	/// child is inactive.
	/// </summary>
	private GameObject[] pushers = new GameObject[1];
	public float speed = 1f;
	private float duration = 2f;
	/// <summary>
	/// Set false on the first lethal hit so the explosion sound and DestroyCube run only once, even
	/// if more collisions arrive.
	/// </summary>
	private bool alive = true;
	public float delayedTime = 2f;
	private GameObject scoreManager;
	public bool isBouncing;
	private bool soundCheck;
	private float soundDistance;
	private float soundVolume;
	/// <summary>
	/// Number of gap triggers the cube currently overlaps. The shadow stays hidden while this is
	/// above zero.
	/// </summary>
	private int gapCount;
	/// <summary>
	/// Set while the sploding state's Dazed or Fade coroutine runs, so Update starts it once.
	/// </summary>
	private bool isDazed;
	public GameObject cubeShield;
	/// <summary>
	/// Counts pushes. A shielder raises a shield on every third push.
	/// </summary>
	private int shielderStep;
	private GameObject cubeFireEmitter;
	/// <summary>
	/// Upward acceleration used by JumpForward. It is raised to 450 on the scene named Level2_1.
	/// </summary>
	private float jumpVelocity = 250f;
	public bool stopMoving;

	private void Start()
	{
		this.zHold = base.transform.position.z;
		this.timeHold = Time.fixedTime;
		this.pusher = base.transform.Find("pusher").gameObject;
		this.pushers[0] = this.pusher;
		// The pusher starts inactive so that the first MoveForward call can place and start it.
		this.pushers[0].active = false;
		this.stuckVectorHold = base.transform.position;
		if (this.cubeState == cubeEnemy.CubeState.still || this.cubeState == cubeEnemy.CubeState.delayed)
		{
			base.gameObject.layer = 15;
			// IgnoreLayerCollision is global, so this stops collisions between every object on
			// layers 10 and 15, not just this cube.
			Physics.IgnoreLayerCollision(10, 15);
			if (this.cubeState == cubeEnemy.CubeState.delayed)
			{
				// With stopMoving set, a delayed cube stays kinematic until delayedStart makes it
				// dynamic again.
				if (this.stopMoving)
				{
					base.transform.GetComponent<Rigidbody>().isKinematic = true;
				}
				base.StartCoroutine("delayedStart");
			}
		}
		// Flattened level index: box 1 level 1 gives 1, and box 2 level 3 gives (2 - 1) * 10 + 3 =
		// 13. Only index 1 skips the random speed bonus. Boxes 3 and 4 share the same range, and
		// any other box gets no bonus.
		int levelIndex = (GameManager.instance.currentBox - 1) * 10 + GameManager.instance.currentLevel;
		if (levelIndex != 1)
		{
			if (GameManager.instance.currentBox == 1)
			{
				this.speed += UnityEngine.Random.Range(0f, 0.2f);
			}
			else if (GameManager.instance.currentBox == 2)
			{
				this.speed += UnityEngine.Random.Range(0.2f, 0.5f);
			}
			else if (GameManager.instance.currentBox == 3)
			{
				this.speed += UnityEngine.Random.Range(0.4f, 1f);
			}
			else if (GameManager.instance.currentBox == 4)
			{
				this.speed += UnityEngine.Random.Range(0.4f, 1f);
			}
		}
		if (this.cubeSize == cubeEnemy.CubeSize.fire)
		{
			this.cubeFireEmitter = base.transform.Find("particleFireCube").gameObject;
			// Here the fire emitter is switched on only for still and delayed cubes. A cube that
			// starts in move keeps whatever emitter setting its prefab has.
			if (this.cubeState == cubeEnemy.CubeState.still || this.cubeState == cubeEnemy.CubeState.delayed)
			{
				this.cubeFireEmitter.GetComponent<ParticleEmitter>().emit = true;
			}
		}
		// Snapshot of the level target at spawn time. Shielders keep steering toward it even if
		// LevelManager.enemyTarget changes later.
		this.firstTarget = LevelManager.enemyTarget;
		if (Application.loadedLevelName == "Level2_1")
		{
			this.jumpVelocity = 450f;
		}
	}

	private void Update()
	{
		if (this.zMovedSinceLastTime > 0.75f)
		{
			this.isFalling = true;
			// A still or delayed cube that is displaced in z by more than 0.75 in half a second
			// starts moving and returns to layer 0. Box 4 levels 9 and 10 are exempt.
			if (this.cubeState == cubeEnemy.CubeState.still || this.cubeState == cubeEnemy.CubeState.delayed)
			{
				if (GameManager.instance.currentBox != 4 || GameManager.instance.currentLevel != 10)
				{
					if (GameManager.instance.currentBox != 4 || GameManager.instance.currentLevel != 9)
					{
						base.gameObject.layer = 0;
						this.cubeState = cubeEnemy.CubeState.move;
					}
				}
			}
		}
		else
		{
			this.isFalling = false;
		}
		// Falling below y -10 destroys the cube through DestroyCube, which awards score as for a
		// kill. DestroyCube does nothing for mini cubes.
		if (base.transform.position.y <= -10f)
		{
			this.DestroyCube(base.gameObject);
		}
		this.xRot = Mathf.Round(base.transform.eulerAngles.x);
		if (this.cubeState == cubeEnemy.CubeState.move)
		{
			// The pitch is rounded to whole degrees, so a push starts only when the cube rests
			// flat on a face (for example 89.6 counts as 90), not while it is mid-roll.
			if (this.xRot == 90f || this.xRot == 0f || this.xRot == 270f || this.xRot == 180f || this.xRot == 360f)
			{
				this.MoveForward();
			}
		}
		else if (this.cubeState == cubeEnemy.CubeState.sploding && !this.isDazed)
		{
			this.isDazed = true;
			if (this.cubeSize == cubeEnemy.CubeSize.mini)
			{
				// Mini cubes fade out and are destroyed. Larger cubes are set back to move by
				// Dazed after 3 seconds.
				base.StartCoroutine(this.Fade());
			}
			else
			{
				base.StartCoroutine(this.Dazed());
			}
		}
		if (Time.fixedTime - this.timeHold >= 0.5f)
		{
			// Example: if z goes from 10 to 9 within one window, the value is 1.0, which is above
			// 0.75, so the cube counts as falling.
			this.zMovedSinceLastTime = this.zHold - base.transform.position.z;
			this.zHold = base.transform.position.z;
			this.timeHold = Time.fixedTime;
		}
		if (Time.fixedTime - this.stuckTimeHold >= 3f)
		{
			// Position must be exactly unchanged for the re-push to fire. stuckTimeHold starts at
			// 0, so the first check runs once fixedTime reaches 3.
			if (this.cubeState == cubeEnemy.CubeState.move && base.transform.position == this.stuckVectorHold)
			{
				this.MoveForward();
			}
			this.stuckVectorHold = base.transform.position;
			this.stuckTimeHold = Time.fixedTime;
		}
	}

	private void OnCollisionEnter(Collision otherObject)
	{
		if (otherObject.gameObject.tag == "playerSphere")
		{
			playerSphere playerSphere = (playerSphere)otherObject.gameObject.GetComponent("playerSphere");
			// For an iced fire cube, every branch adds up to a lethal-sized hit: 2 + 18 or 4 + 16
			// is 20, explosions do 20 or 21, and minis do 20 or 21.
			if (playerSphere.playerType == playerSphere.PlayerType.normal || playerSphere.playerType == playerSphere.PlayerType.boomMini || playerSphere.playerType == playerSphere.PlayerType.homing)
			{
				if (this.cubeState != cubeEnemy.CubeState.sploding)
				{
					this.hitPoints -= 2;
					if (this.isIced && this.cubeSize == cubeEnemy.CubeSize.fire)
					{
						this.hitPoints -= 18;
					}
				}
			}
			else if (playerSphere.playerType == playerSphere.PlayerType.boom || playerSphere.playerType == playerSphere.PlayerType.heavy)
			{
				if (this.cubeState != cubeEnemy.CubeState.sploding)
				{
					this.hitPoints -= 4;
					if (this.isIced && this.cubeSize == cubeEnemy.CubeSize.fire)
					{
						this.hitPoints -= 16;
					}
					SplosionManager.spawnSplosion(base.transform.position, 1f);
				}
			}
		}
		else if (otherObject.gameObject.tag == "sphereExplosion")
		{
			// The integer overload of Random.Range excludes the upper bound, so it returns 1 to 9.
			// Values 6 to 9 (4 of 9) deal 2 damage and the rest deal 1.
			if (UnityEngine.Random.Range(1, 10) >= 6)
			{
				this.hitPoints -= 2;
			}
			else
			{
				this.hitPoints--;
			}
			if (this.isIced && this.cubeSize == cubeEnemy.CubeSize.fire)
			{
				this.hitPoints -= 19;
			}
		}
		else if (otherObject.gameObject.tag == "enemyMini" && this.cubeSize != cubeEnemy.CubeSize.mini)
		{
			this.hitPoints--;
			if (this.isIced && this.cubeSize == cubeEnemy.CubeSize.fire)
			{
				this.hitPoints -= 19;
			}
		}
		else if (otherObject.gameObject.tag == "enemyMini2" && this.cubeSize != cubeEnemy.CubeSize.mini)
		{
			this.hitPoints -= 2;
			if (this.isIced && this.cubeSize == cubeEnemy.CubeSize.fire)
			{
				this.hitPoints -= 19;
			}
		}
		else if (otherObject.gameObject.tag == "enemy" && this.cubeSize == cubeEnemy.CubeSize.mini)
		{
			SplosionManager.spawnSplosion(base.transform.position, 1f);
			UnityEngine.Object.Destroy(base.gameObject);
		}
		if (this.hitPoints <= 0 && this.alive)
		{
			AudioManager.instance.playCubeExplosionSound();
			this.alive = false;
			// The colliding object is handed on to the spawned break-up prefab through
			// DestroyCube.
			this.DestroyCube(otherObject.gameObject);
		}
	}

	private void OnTriggerEnter(Collider otherObject)
	{
		if (otherObject.gameObject.tag == "gap")
		{
			this.gapCount++;
			// The shadow child's name depends on size. Mini has no branch, so its shadow is never
			// touched here.
			if (this.cubeSize == cubeEnemy.CubeSize.huge)
			{
				base.transform.Find("shadowGiant").gameObject.GetComponent<Renderer>().enabled = false;
			}
			else if (this.cubeSize == cubeEnemy.CubeSize.large)
			{
				base.transform.Find("shadowLarge").gameObject.GetComponent<Renderer>().enabled = false;
			}
			else if (this.cubeSize == cubeEnemy.CubeSize.small || this.cubeSize == cubeEnemy.CubeSize.shielder || this.cubeSize == cubeEnemy.CubeSize.fire)
			{
				base.transform.Find("shadowCube").gameObject.GetComponent<Renderer>().enabled = false;
			}
		}
	}

	private void OnTriggerExit(Collider otherObject)
	{
		// The count drops on leaving a gap trigger. The shadow reappears when the count is zero or
		// below.
		if (otherObject.gameObject.tag == "gap") this.gapCount--;
		if (otherObject.gameObject.tag == "gap" && this.gapCount <= 0)
		{
			if (this.cubeSize == cubeEnemy.CubeSize.huge)
			{
				base.transform.Find("shadowGiant").gameObject.GetComponent<Renderer>().enabled = true;
			}
			else if (this.cubeSize == cubeEnemy.CubeSize.large)
			{
				base.transform.Find("shadowLarge").gameObject.GetComponent<Renderer>().enabled = true;
			}
			else if (this.cubeSize == cubeEnemy.CubeSize.small || this.cubeSize == cubeEnemy.CubeSize.shielder || this.cubeSize == cubeEnemy.CubeSize.fire)
			{
				base.transform.Find("shadowCube").gameObject.GetComponent<Renderer>().enabled = true;
			}
		}
	}

	private void MoveForward()
	{
		// A push starts only when no push is running, the state is move and the cube is not
		// falling. The pusher is switched off only when that first test fails and the cube is
		// falling.
		if (!this.pushers[0].active && this.cubeState == cubeEnemy.CubeState.move)
		{
			if (!this.isFalling)
			{
				// A missing level target falls back to the object tagged mainCameraParent, and so
				// does a missing per-cube target below.
				if (LevelManager.enemyTarget == null)
				{
					LevelManager.enemyTarget = GameObject.FindGameObjectWithTag("mainCameraParent");
				}
				if (this.cubeSize == cubeEnemy.CubeSize.shielder)
				{
					this.enemyTarget = this.firstTarget;
				}
				else
				{
					this.enemyTarget = LevelManager.enemyTarget;
				}
				if (this.enemyTarget == null)
				{
					this.enemyTarget = GameObject.FindGameObjectWithTag("mainCameraParent");
				}
				// This vector points from the target to the cube, so adding a scaled copy puts the
				// pusher on the far side of the cube from the target. Only x and z follow the
				// direction; y is a fixed drop below the centre. Example: a small cube at (0, 1,
				// 10) with the target at the origin gets its pusher at about (0, 0.22, 10.45).
				Vector3 awayFromTarget = base.transform.position - this.enemyTarget.transform.position;
				Vector3 normalized = awayFromTarget.normalized;
				if (this.cubeSize == cubeEnemy.CubeSize.small || this.cubeSize == cubeEnemy.CubeSize.shielder || this.cubeSize == cubeEnemy.CubeSize.fire)
				{
					Vector3 offset = normalized * 0.45f;
					this.xPos = base.transform.position.x + offset.x;
					this.yPos = base.transform.position.y - 0.78f;
					this.zPos = base.transform.position.z + offset.z;
				}
				else if (this.cubeSize == cubeEnemy.CubeSize.large)
				{
					Vector3 offset = normalized * 0.7f;
					this.xPos = base.transform.position.x + offset.x;
					this.yPos = base.transform.position.y - 1.3f;
					this.zPos = base.transform.position.z + offset.z;
				}
				else if (this.cubeSize == cubeEnemy.CubeSize.huge)
				{
					Vector3 offset = normalized * 1.6f;
					this.xPos = base.transform.position.x + offset.x;
					this.yPos = base.transform.position.y - 2.3f;
					this.zPos = base.transform.position.z + offset.z;
					// Cubes with these specific names override the huge offsets with larger ones.
					if (base.name == "cubeGianormous")
					{
						offset = normalized * 3.6f;
						this.xPos = base.transform.position.x + offset.x;
						this.yPos = base.transform.position.y - 4.3f;
						this.zPos = base.transform.position.z + offset.z;
					}
					else if (base.name == "title t" || base.name == "title h" || base.name == "title e" || base.name == "title n" || base.name == "title d" || base.name == "title question")
					{
						offset = normalized * 2f;
						this.xPos = base.transform.position.x + offset.x;
						this.yPos = base.transform.position.y - 2.75f;
						this.zPos = base.transform.position.z + offset.z;
					}
				}
				Vector3 pusherPosition = new Vector3(this.xPos, this.yPos, this.zPos);
				// The pusher is placed, reset to zero rotation and frozen in place. It receives
				// the speed, the cube's world z scale, its centre height and the push start time.
				this.pushers[0].active = true;
				this.pushers[0].transform.position = pusherPosition;
				this.pushers[0].transform.eulerAngles = new Vector3(0f, 0f, 0f);
				this.pushers[0].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
				pusher pusher = (pusher)this.pushers[0].GetComponent("pusher");
				pusher.speed = this.speed;
				pusher.cubeSize = base.transform.lossyScale.z;
				pusher.centerY = base.transform.position.y;
				pusher.pusherAge = Time.fixedTime;
				this.shielderStep++;
				// On a shielder's third push the state becomes shielding, which blocks further
				// pushes until shieldOn sets move about 5 seconds later.
				if (this.shielderStep >= 3 && this.cubeSize == cubeEnemy.CubeSize.shielder)
				{
					this.shielderStep = 0;
					this.cubeState = cubeEnemy.CubeState.shielding;
					base.StartCoroutine(this.shieldOn());
				}
			}
		}
		else if (this.isFalling)
		{
			this.pushers[0].active = false;
		}
	}

	public void JumpForward()
	{
		// The jump applies only when the vertical speed is below 1, so a cube that is already
		// rising is not pushed again. It relies on enemyTarget, which MoveForward sets.
		if (base.GetComponent<Rigidbody>().velocity.y < 1f)
		{
			Vector3 awayFromTarget = base.transform.position - this.enemyTarget.transform.position;
			Vector3 normalized = awayFromTarget.normalized;
			// The away-from-target direction is negated, so the horizontal push of 150 goes toward
			// the target. ForceMode.Acceleration ignores mass.
			Vector3 jumpForce = new Vector3(normalized.x * -150f, this.jumpVelocity, normalized.z * -150f);
			base.GetComponent<Rigidbody>().AddForce(jumpForce, ForceMode.Acceleration);
			Vector3 torque = new Vector3(-10f, normalized.y * -10f, normalized.y * -10f);
			base.GetComponent<Rigidbody>().AddTorque(torque);
		}
	}

	private void DestroyCube(GameObject hittingGO)
	{
		// Runs for every size except mini and otherwise does nothing.
		if (this.cubeSize == cubeEnemy.CubeSize.small || this.cubeSize == cubeEnemy.CubeSize.large || this.cubeSize == cubeEnemy.CubeSize.huge || this.cubeSize == cubeEnemy.CubeSize.shielder || this.cubeSize == cubeEnemy.CubeSize.fire)
		{
			Vector3 position = base.transform.position;
			Quaternion rotation = base.transform.rotation;
			// Turning the collider into a trigger stops physical contact straight away, because
			// Destroy only takes effect later in the frame.
			base.GetComponent<Collider>().isTrigger = true;
			// The break-up prefab spawns with identity rotation and is then turned to match the
			// cube, so its pieces line up with the cube's orientation.
			GameObject breakClone = (GameObject)UnityEngine.Object.Instantiate(this.cubeBreakSmall, position, Quaternion.identity);
			breakClone.transform.rotation = rotation;
			bigCube bigCube = (bigCube)breakClone.GetComponent("bigCube");
			bigCube.hittingGO = hittingGO;
			if (this.isIced)
			{
				bigCube.isIced = true;
			}
			if (this.cubeSize == cubeEnemy.CubeSize.small || this.cubeSize == cubeEnemy.CubeSize.shielder || this.cubeSize == cubeEnemy.CubeSize.fire)
			{
				ScoreManager.instance.ShowScore(base.transform.position, GameManager.instance.smallValue);
			}
			else if (this.cubeSize == cubeEnemy.CubeSize.large)
			{
				ScoreManager.instance.ShowScore(base.transform.position, GameManager.instance.largeValue);
			}
			else if (this.cubeSize == cubeEnemy.CubeSize.huge)
			{
				ScoreManager.instance.ShowScore(base.transform.position, GameManager.instance.giantValue);
				// The first giant kill reaches achievement 19 and the tenth reaches 20. Each check
				// runs only while the stored entry isn't 1.
				GameManager.instance.giantKillCount++;
				if (GameManager.instance.giantKillCount >= 1 && GameManager.instance.Achievements[19] != 1)
				{
					GameObject achieveparent = GameObject.FindGameObjectWithTag("achievement");
					achieve thisAchieve = (achieve)achieveparent.GetComponent("achieve");
					thisAchieve.showAchievement(19);
				}
				if (GameManager.instance.giantKillCount >= 10 && GameManager.instance.Achievements[20] != 1)
				{
					GameObject achieveparent = GameObject.FindGameObjectWithTag("achievement");
					achieve thisAchieve = (achieve)achieveparent.GetComponent("achieve");
					thisAchieve.showAchievement(20);
				}
			}
			// Total kill thresholds of 20, 100, 500 and 1000 map to achievements 15 to 18.
			GameManager.instance.totalKillCount++;
			if (GameManager.instance.totalKillCount >= 20 && GameManager.instance.Achievements[15] != 1)
			{
				GameObject achieveparent = GameObject.FindGameObjectWithTag("achievement");
				achieve thisAchieve = (achieve)achieveparent.GetComponent("achieve");
				thisAchieve.showAchievement(15);
			}
			if (GameManager.instance.totalKillCount >= 100 && GameManager.instance.Achievements[16] != 1)
			{
				GameObject achieveparent = GameObject.FindGameObjectWithTag("achievement");
				achieve thisAchieve = (achieve)achieveparent.GetComponent("achieve");
				thisAchieve.showAchievement(16);
			}
			if (GameManager.instance.totalKillCount >= 500 && GameManager.instance.Achievements[17] != 1)
			{
				GameObject achieveparent = GameObject.FindGameObjectWithTag("achievement");
				achieve thisAchieve = (achieve)achieveparent.GetComponent("achieve");
				thisAchieve.showAchievement(17);
			}
			if (GameManager.instance.totalKillCount >= 1000 && GameManager.instance.Achievements[18] != 1)
			{
				GameObject achieveparent = GameObject.FindGameObjectWithTag("achievement");
				achieve thisAchieve = (achieve)achieveparent.GetComponent("achieve");
				thisAchieve.showAchievement(18);
			}
			// A kill at 60 or more units from the world origin reaches achievement 25.
			float magnitude = base.gameObject.transform.position.magnitude;
			if (magnitude >= 60f && GameManager.instance.Achievements[25] != 1)
			{
				GameObject achieveparent = GameObject.FindGameObjectWithTag("achievement");
				achieve thisAchieve = (achieve)achieveparent.GetComponent("achieve");
				thisAchieve.showAchievement(25);
			}
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	private IEnumerator Dazed()
	{
		yield return new WaitForSeconds(3f);
		this.cubeState = cubeEnemy.CubeState.move;
		this.isDazed = false;
		yield break;
	}

	/// <summary>
	/// Over 5 seconds the cube is retagged enemyMini2 (1.5 s), moved to layer 10 with collisions
	/// between layers 9 and 10 switched off globally (3 s), and then destroyed.
	/// </summary>
	private IEnumerator Fade()
	{
		yield return new WaitForSeconds(1.5f);
		base.gameObject.tag = "enemyMini2";
		yield return new WaitForSeconds(1.5f);
		base.gameObject.layer = 10;
		Physics.IgnoreLayerCollision(9, 10);
		yield return new WaitForSeconds(2f);
		UnityEngine.Object.Destroy(base.gameObject);
		yield break;
	}

	/// <summary>
	/// First freeze: larger cubes play a sound and change material after 0.8 s through iceDelay,
	/// while minis change at once. Speed is halved, for example from 1.2 to 0.6. Thawing doubles it
	/// back. Refreezing an iced cube leaves speed alone, so the halving never compounds.
	/// </summary>
	public void iceCube(bool iceTheCube)
	{
		if (iceTheCube && !this.isIced)
		{
			if (this.cubeSize != cubeEnemy.CubeSize.mini)
			{
				AudioManager.instance.playIceCubeSound();
				base.StartCoroutine("iceDelay");
			}
			else
			{
				base.GetComponent<Renderer>().material = this.iceMaterial;
			}
			this.speed *= 0.5f;
			if (this.cubeSize == cubeEnemy.CubeSize.fire)
			{
				// A frozen fire cube stops emitting fire until it thaws.
				this.cubeFireEmitter.GetComponent<ParticleEmitter>().emit = false;
			}
			this.isIced = true;
		}
		else if (!iceTheCube && this.isIced)
		{
			base.GetComponent<Renderer>().material = this.cubeRed;
			this.speed *= 2f;
			if (this.cubeSize == cubeEnemy.CubeSize.fire)
			{
				this.cubeFireEmitter.GetComponent<ParticleEmitter>().emit = true;
			}
			this.isIced = false;
		}
		else if (iceTheCube && this.isIced)
		{
			if (this.cubeSize != cubeEnemy.CubeSize.mini)
			{
				base.StopCoroutine("iceDelay");
				AudioManager.instance.playIceCubeSound();
				base.StartCoroutine("iceDelay");
			}
			else
			{
				base.GetComponent<Renderer>().material = this.iceMaterial;
			}
		}
	}

	/// <summary>
	/// Swaps in the ice material after 0.8 s, then thaws the cube 30 s later.
	/// </summary>
	private IEnumerator iceDelay()
	{
		yield return new WaitForSeconds(0.8f);
		base.GetComponent<Renderer>().material = this.iceMaterial;
		yield return new WaitForSeconds(30f);
		this.iceCube(false);
		yield break;
	}

	/// <summary>
	/// After delayedTime the cube goes to layer 0, starts moving, has its fire turned on and
	/// becomes dynamic.
	/// </summary>
	private IEnumerator delayedStart()
	{
		yield return new WaitForSeconds(this.delayedTime);
		base.gameObject.layer = 0;
		this.cubeState = cubeEnemy.CubeState.move;
		if (this.cubeSize == cubeEnemy.CubeSize.fire)
		{
			this.cubeFireEmitter.GetComponent<ParticleEmitter>().emit = true;
		}
		base.transform.GetComponent<Rigidbody>().isKinematic = false;
		yield break;
	}

	/// <summary>
	/// Two seconds after being called, it spawns the shield 3 units toward the target and 1.815
	/// below the cube's centre, turned to face the target on yaw only. The cube returns to move 3
	/// seconds later.
	/// </summary>
	private IEnumerator shieldOn()
	{
		yield return new WaitForSeconds(2f);
		if (this.enemyTarget == null)
		{
			this.enemyTarget = GameObject.FindGameObjectWithTag("mainCameraParent");
		}
		Vector3 towardsTarget = this.enemyTarget.transform.position - base.transform.position;
		Vector3 shieldVect = towardsTarget.normalized * 3f;
		Vector3 spawnLoc = new Vector3(base.transform.position.x + shieldVect.x, base.transform.position.y - 1.815f, base.transform.position.z + shieldVect.z);
		GameObject shieldClone = (GameObject)UnityEngine.Object.Instantiate(this.cubeShield, spawnLoc, Quaternion.identity);
		shieldClone.transform.LookAt(this.enemyTarget.transform);
		shieldClone.transform.eulerAngles = new Vector3(0f, shieldClone.transform.eulerAngles.y, 0f);
		yield return new WaitForSeconds(3f);
		this.cubeState = cubeEnemy.CubeState.move;
		yield break;
	}

	/// <summary>
	/// Holds the cube still for 5 seconds, then sets it back to move and clears isBouncing.
	/// </summary>
	public void bounce()
	{
		this.isBouncing = true;
		base.StopCoroutine("bounceDelay");
		base.StartCoroutine("bounceDelay");
	}

	private IEnumerator bounceDelay()
	{
		this.cubeState = cubeEnemy.CubeState.still;
		yield return new WaitForSeconds(5f);
		this.cubeState = cubeEnemy.CubeState.move;
		this.isBouncing = false;
		yield break;
	}

	public enum CubeState
	{
		move,
		still,
		sploding,
		delayed,
		shielding
	}

	public enum CubeSize
	{
		mini,
		small,
		large,
		huge,
		shielder,
		fire
	}
}
