/*
 * Moves one enemy along a fixed route of scene points each frame, then has it shoot at the player.
 * Update picks a route by flag, testing tower, ground and heli in that order and acting on the
 * first set, and compares the model's distance to the current point against a threshold. A mover
 * then turns the model toward that point and moves this object's Rigidbody. Once in place,
 * EnemyAttack latches attack and faces the target, and a repeating raycast damages the player on
 * hit. Invoke-scheduled callbacks flip flags so ground and heli enemies alternate between two
 * firing spots.
 */
using UnityEngine.UI;
using UnityEngine;

public class AllEnemiesAI : MonoBehaviour {

	public float localSpeed = 9f;
	private  float damage = 0.5f;
	public float runDist = 5f;
	public float stairDist = 5f;
	public float moveDist = 5f;
	public float fireRate = 0.3f;
	private float fireRateSound = 0.5f;
	private float tempspeed ;
	public Transform runPoint;
	public Transform stairPoint;
	public Transform walkPoint;
	public Transform jumpPoint;
	public Transform afterjumpPoint;
	public Transform EnemyChangePosPoint;
	public Transform target;
	public Transform model;
	public GameObject muzzelFlash;
	public GameObject muzzelFlashPosition;
	private float timeout = 3f;

	private LayerMask searchMask = 0;


	private bool isAttackAnimationStart;
	private bool moveStair ;
	private bool attack ;
	private bool jump ;
	private bool finishjump;
	public float jumpDist;

	private float nextFire;

	public bool isTowerEnemy;
	public bool isGroundEnemy;
	public bool isHeliEnemy;

	public AudioClip EnemyFireSound;


	private bool isGroundEnemyChangePos;
	private bool checkGroundEnemyGoToAttackPos1;
	private bool checkGroundEnemyGoToAttackPos2;


	private bool isHeliEnemyChangePos;
	private bool checkHeliEnemyGoToAttackPos1;
	private bool checkHeliEnemyGoToAttackPos2;
	private bool isHeliEnemyLanded;

	public bool isMenuEnemies;

	private float nextFireRateSound;

	public  bool  isShipHeliEnemy;
	public  bool  isShipHeliEnemylv4;
	public  float JumpAmount;

	public bool  isClimbEnemy;

	public float lvjumpamount;

	Transform myTransform;

	public Transform objectWithAnims;
	public FPSPlayer fpsplayer;

	/// <summary>
	/// If no object is tagged Player, FindGameObjectWithTag returns null and the GetComponent call
	/// throws.
	/// </summary>
	void  Start (){
		tempspeed   = localSpeed;

		fpsplayer =  GameObject.FindGameObjectWithTag("Player").GetComponent<FPSPlayer>();


	}



	/// <summary>
	/// Every clip loops except Fire_standing, which plays once. Stop leaves nothing playing until
	/// Update crossfades a clip.
	/// </summary>
	void OnEnable(){
		myTransform = transform;
		timeout = 3f;
		searchMask=525312;


		// With no separate animated object assigned, the Animation component is looked up on this
		// object.
		if (objectWithAnims==null) objectWithAnims=transform;
		objectWithAnims.GetComponent<Animation>().wrapMode=WrapMode.Loop;
		objectWithAnims.GetComponent<Animation>()["Fire_standing"].wrapMode=WrapMode.Once;

		objectWithAnims.GetComponent<Animation>()["IDLE"].layer=-1;
		objectWithAnims.GetComponent<Animation>()["Walking"].layer=-1;
		objectWithAnims.GetComponent<Animation>()["Climbing_ladder_up"].layer=-1;
		objectWithAnims.GetComponent<Animation>().Stop();
	}


	void  Update (){


		if(isTowerEnemy){
			// Tower route: run to runPoint, climb to stairPoint, walk to walkPoint, then attack.
			// moveStair latches on the first climb frame, so running never resumes.
			if(Vector3.Distance(model.position, runPoint.position) > runDist && !moveStair){
				EnemyRun();
			}else  if(Vector3.Distance(model.position, stairPoint.position) > stairDist){
				EnemyClimbOnTower();
				isClimbEnemy =true;
			}   else  {
				isClimbEnemy =false;
					// EnemySlowWalk crossfades no clip, so IDLE is what shows while walking.
					// Attack replaces it with Fire_standing.
					objectWithAnims.GetComponent<Animation>().CrossFade("IDLE");
				if(Vector3.Distance(model.position, walkPoint.position) > moveDist && !attack){
					EnemySlowWalk();
				}  else  {
					EnemyAttack();
				
				}
			}

		}else  if(isGroundEnemy){

			// Once attack is set, this branch is skipped until changegroundenemypos2 clears it,
			// which sends the enemy back to runPoint.
			if(Vector3.Distance(model.position, runPoint.position) > runDist && !attack){
				EnemyRun();
				muzzelFlash.SetActive(false);
			}else if(!isGroundEnemyChangePos){
				EnemyAttack();

				// The check flag keeps the 5 s timer from being scheduled again on every frame
				// spent attacking.
				if(!checkGroundEnemyGoToAttackPos1){
					Invoke("changegroundenemypos1" ,5f);
					checkGroundEnemyGoToAttackPos1 = true;
				}

			}else  if(Vector3.Distance(model.position, EnemyChangePosPoint.position) > runDist){
				enemyRunToChangePos();
				muzzelFlash.SetActive(false);
			}else{
				EnemyAttack();

				if(!checkGroundEnemyGoToAttackPos2){
					Invoke("changegroundenemypos2" ,5f);
					checkGroundEnemyGoToAttackPos2 = true;
				}

			}


		}else  if(isHeliEnemy){

			// Detaching each frame keeps a parent's movement from carrying the enemy.
			transform.parent = null;

			// Heli route: run to jumpPoint, jump, run to afterjumpPoint, then alternate firing
			// spots like the ground route but with moveDist.
			if(Vector3.Distance(model.position, jumpPoint.position) > jumpDist && !jump){
				EnemyRun();
			}  else if(Vector3.Distance(model.position, jumpPoint.position) <= jumpDist && !jump && !finishjump){
			// This runs on each frame of the 0.1 s window, and each run schedules another
			// enemyjumpfinish. The first to fire sets jump and ends the window.
			if(!jump){
					EnemyJump();
					Invoke("enemyjumpfinish", 0.1f);
				// If both flags match, the second assignment wins and the scale ends at 0.11.
				if(!isShipHeliEnemy)
					model.localScale= new Vector3(2f, 2f, 2f);
				if(isShipHeliEnemylv4)
					model.localScale = new Vector3(0.11f, 0.11f, 0.11f);
				}
			}else  {
				// finishjump latches, so the jump branch is never re-entered even if the enemy
				// drifts back near jumpPoint.
				finishjump = true;
				if(Vector3.Distance(model.position, afterjumpPoint.position) > moveDist  &&  !attack){
					EnemyRunAfterJump();
					muzzelFlash.SetActive(false);
				} else {
					// Setting this makes EnemyRunAfterJump drop its vertical component from then
					// on.
					isHeliEnemyLanded = true;
					if(!isHeliEnemyChangePos){
						EnemyAttack();

						if(!checkHeliEnemyGoToAttackPos1){
							Invoke("changeHeliEnemyPos1" ,5f);
							checkHeliEnemyGoToAttackPos1 = true;
						}

					}else  if(Vector3.Distance(model.position, EnemyChangePosPoint.position) > moveDist){
						enemyRunToChangePos();	
						muzzelFlash.SetActive(false);
					}else{
						EnemyAttack();

						if(!checkHeliEnemyGoToAttackPos2){
							Invoke("changeHeliEnemyPos2" ,5f);
							checkHeliEnemyGoToAttackPos2 = true;
						}

					}
				}
			}
		}
	}

	void  enemyjumpfinish (){
		jump = true;
	}

	void  EnemyIdle (){
		// Slerp with deltaTime*5 closes a fraction of the remaining turn each frame: about 8% at
		// 60 fps, so facing eases in rather than snapping.
		model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(target.position - model.position), Time.deltaTime * 5.0f);
		// Keeping only the yaw holds the model upright when the target is higher or lower.
		model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
			objectWithAnims.GetComponent<Animation>().CrossFade("IDLE");
	}

	void changegroundenemypos1()
	{
		isGroundEnemyChangePos = true;
		// Clearing this flag lets the first-spot timer be scheduled again when the enemy returns.
		checkGroundEnemyGoToAttackPos1 = false;
	}

	void changegroundenemypos2()
	{
		 // Clearing attack reopens the runPoint branch in Update, which takes the enemy back to
		 // its first spot.
		 attack = false;
		isGroundEnemyChangePos = false;
		checkGroundEnemyGoToAttackPos2 = false;
	}

	void changeHeliEnemyPos1()
	{
		isHeliEnemyChangePos = true;
		checkHeliEnemyGoToAttackPos1 = false;
	}

	void changeHeliEnemyPos2()
	{
		 // Clearing attack reopens the run-to-afterjumpPoint branch, which returns the enemy to
		 // its first spot.
		 attack = false;
		isHeliEnemyChangePos = false;
		checkHeliEnemyGoToAttackPos2 = false;
	}


	void enemyRunToChangePos()
	{
		model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(EnemyChangePosPoint.position - model.position), Time.deltaTime * 9.0f);
		model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
		// The speed is in units per second along the model's facing. For example, 9 × 0.02 s moves
		// 0.18 units per 50 fps frame. Rotation is applied to model but movement to this object's
		// Rigidbody.
		Vector3 velocity = model.TransformDirection(0f, 0f, localSpeed);
			objectWithAnims.GetComponent<Animation>().CrossFade("Walking");
		GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + velocity * Time.deltaTime);
	}

	void  EnemyRunAfterJump (){
		model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(afterjumpPoint.position - model.position), Time.deltaTime * 9.0f);
		model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);

		Vector3 velocity; 
		// Before landing, a vertical part is added so the enemy descends while running: -1.2 for
		// menu, -1 for non-ship, none for ship, lvjumpamount for ship lv4.
		if(!isHeliEnemyLanded){
			if(isMenuEnemies){
				velocity = model.TransformDirection(0f, -1.2f, localSpeed);
			}else if(!isShipHeliEnemy){
				velocity = model.TransformDirection(0f, -1f, localSpeed);
			}else if(isShipHeliEnemy && !isShipHeliEnemylv4) {
				velocity = model.TransformDirection(0f, 0f, localSpeed);
			}else {
				velocity= model.TransformDirection(0f, lvjumpamount, localSpeed);
			}
		}else{
			velocity = model.TransformDirection(0f, 0f, localSpeed);
		}
		objectWithAnims.GetComponent<Animation>().CrossFade("Walking");
		GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + velocity * Time.deltaTime);


	}


	/// <summary>
	/// Menu enemies only face the target in IDLE and never fire.
	/// </summary>
	void  EnemyAttack (){
		attack = true;
		if(!isMenuEnemies){
			Attack();
		}else{
			EnemyIdle();
		}
		}

	/// <summary>
	/// Non-ship enemies move down at 5 units per second, ship enemies by JumpAmount along the
	/// model's up. FreezeAll stays set, since nothing in this class clears it.
	/// </summary>
	void  EnemyJump (){
		if(!isShipHeliEnemy){
			Vector3 velocity = model.TransformDirection(0f, -5f, 0f);
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

			GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + velocity * Time.deltaTime);
		}
		else {
			Vector3 velocity = model.TransformDirection(0f, JumpAmount, 0f);
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

			GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + velocity * Time.deltaTime);

		}
	}
	void  EnemyRun (){
		model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(runPoint.position - model.position), Time.deltaTime * 9.0f);
		model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
		Vector3 velocity = model.TransformDirection(0f, 0f, localSpeed);
			objectWithAnims.GetComponent<Animation>().CrossFade("Walking");
		GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + velocity * Time.deltaTime);
	}


	/// <summary>
	/// Sets the moveStair latch that stops Update from choosing EnemyRun again.
	/// </summary>
	void  EnemyClimbOnTower (){
		moveStair = true;
		model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(stairPoint.position - model.position), Time.deltaTime * 9.0f);
		model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
			objectWithAnims.GetComponent<Animation>().CrossFade("Climbing_ladder_up");
		Vector3 velocity = model.TransformDirection(0f, 1.5f, 0f);
		GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + velocity * Time.deltaTime);
	}

	void  EnemySlowWalk (){
		model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(walkPoint.position - model.position), Time.deltaTime * 9.0f);
		model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
		// Speed is fixed at 5 forward and 0.55 up per second, independent of localSpeed.
		Vector3 velocity = model.TransformDirection(0f, 0.55f, 5f);
		GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + velocity * Time.deltaTime);
	}


	void  Attack (){
		model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(target.position - model.position), Time.deltaTime * 5.0f);
		model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
			objectWithAnims.GetComponent<Animation>().CrossFade("Fire_standing");

		// The flash is switched on at most once per fireRate seconds. Only the running branches in
		// Update switch it off.
		if (Time.time > nextFire)
		{
			muzzelFlash.SetActive(true);
			nextFire = Time.time + fireRate;
		}

	// The latch starts the 0.5 s raycast loop once. Nothing here cancels it, so it keeps running
	// after the enemy starts moving again.
	if(!isAttackAnimationStart){
			InvokeRepeating("EnemyRaycasting",0f, 0.5f);
			isAttackAnimationStart = true;
		}
	}

	void EnemyRaycasting()
	{
		// Aims from the muzzle at the main camera, not at target. Any collider tagged Player that
		// is hit first takes 0.3 damage.
		var forward = Camera.main.transform.position - muzzelFlashPosition.transform.position;
		RaycastHit hitInfo;
		if (Physics.Raycast(muzzelFlashPosition.transform.position, forward, out hitInfo))
		{
			Debug.DrawLine(muzzelFlashPosition.transform.position, hitInfo.point, Color.red);

			if (hitInfo.collider.tag == "Player")
			{

				fpsplayer.ApplyDamage(0.3f);

					// The sound plays at most every fireRateSound seconds and only when
					// soundstatus is 1. The timestamp still advances when muted.
					if(Time.time > nextFireRateSound){
					if(PlayerPrefs.GetInt("soundstatus")==1){
							GetComponent<AudioSource>().PlayOneShot(EnemyFireSound, 1.0f);
					}
						nextFireRateSound = Time.time + fireRateSound;
					}

			}
		}
	}
}
