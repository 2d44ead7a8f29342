/*
 * Drives one enemy. Awake builds its stats from classOfEnemy and caches components, and Start
 * scales those stats by the current wave. Update runs a small state machine that chases the player
 * on the nav mesh, or stands and attacks once a trigger says the player is in range. Trigger
 * callbacks switch between CHASE and IDLE, while the Animator state read in each Update decides
 * when the hit, attack and fall animations start and when their flags clear. Damage arrives as the
 * Damage message; on death the object is destroyed, a posed corpse is spawned, and gold and score
 * are credited.
 */
using UnityEngine;
using System.Collections;

public class EnemyScript : MonoBehaviour {
	
	private EnemyClass enemy;
	private string timeAnimation = string.Empty;
	private bool canJump = true;
	public Transform mageAttackFX;
	public ClassOfEnemy classOfEnemy;
	/// <summary>
	/// Defaults to START, the first enum value, so the first Update turns on the run animation and
	/// begins the chase.
	/// </summary>
	private State state;
	public AudioClip hitSound;
	public Transform[] blood = new Transform[4];
	public Transform dead;
	/// <summary>
	/// Prefab with a GUIText; it is placed at a viewport point, not a world position.
	/// </summary>
	public Transform damageLable;
	
	private AnimatorStateInfo stateInfo;
	private float attackDelay;
	private int waveOfEnemy;
	private bool canDamage;
	private bool jump;
	
	private CapsuleCollider collider;
	
	private bool mageAttack;
	private bool swardAttack;
	
	private float k;
	private float k2;
	
	public enum ClassOfEnemy {RANGER = 0, ARCHER = 1, MAGE = 2, FIGHTER = 3, COMMANDER = 4, CLERIC = 5};
	
	enum State {START, CHASE, ATTACK, DEATH, IDLE, FALL, JUMP};
	
	void Awake () {
		collider = GetComponent<CapsuleCollider>();
		
		// classOfEnemy comes from the inspector; each value maps to the EnemyClass name of the
		// same class, and enemy is assigned only by this switch.
		switch (classOfEnemy) {
			
			case ClassOfEnemy.RANGER:
				enemy = new EnemyClass ("ranger");
				break;
			case ClassOfEnemy.ARCHER:
				enemy = new EnemyClass ("archer");
				break;
			case ClassOfEnemy.MAGE:
				enemy = new EnemyClass ("mage");
				break;
			case ClassOfEnemy.FIGHTER:
				enemy = new EnemyClass ("fighter");
				break;
			case ClassOfEnemy.COMMANDER:
				enemy = new EnemyClass ("commander");
				break;
			case ClassOfEnemy.CLERIC:
				enemy = new EnemyClass ("cleric");
				break;
			
		}
		
		// A Player-tagged object must exist when Awake runs, or this line throws.
		enemy.target = GameObject.FindGameObjectWithTag("Player").transform;
		enemy.navMeshAgent = GetComponent<NavMeshAgent>();
		enemy.camera = Camera.main;
		enemy.bloodObject = transform.Find("bloodObject");
		enemy.animator = GetComponent<Animator>();
		enemy.alive = true;
		enemy.attack = false;
		enemy.hit = false;
		
	}
	
	void Start() {
		// вычисляются параметры врага исходя из волны
		if (EnemyInformation.waveOfEnemy != 1) {
			// Each stat grows by a fraction of itself and is truncated: at wave 3 a price of 20
			// gains (int)(20*0.75)=15 and becomes 35; health and damage divide the wave by 5,
			// armor by 7 and score by 1.7.
			enemy.price += (int) (enemy.price * (EnemyInformation.waveOfEnemy/4.0f));
			enemy.helth += (int) (enemy.helth * (EnemyInformation.waveOfEnemy/5.0f));
			enemy.armor += (int) (enemy.armor * (EnemyInformation.waveOfEnemy/7.0f));
			enemy.damage += (int) (enemy.damage * (EnemyInformation.waveOfEnemy/5.0f));
			enemy.score += (int) (enemy.score * (EnemyInformation.waveOfEnemy/1.7f));
		}
	}
	
	void OnTriggerStay(Collider coll) {
		
		// Mages react to a separate MageTrigger and turn toward the player while inside it; other
		// classes react to the Player collider itself.
		if (classOfEnemy == ClassOfEnemy.MAGE) {
			if (coll.tag == "MageTrigger" && PlayerInformation.player.alive) {
				
				// Snaps to face the target in every physics step, vertical offset included, and
				// only while the player is alive.
				Vector3 relativePos = enemy.target.position - transform.position;
        		Quaternion rotation = Quaternion.LookRotation(relativePos);
        		transform.rotation = rotation;
			}
		} else if (coll.tag == "Player" && PlayerInformation.player.alive) {
			
			Vector3 relativePos = enemy.target.position - transform.position;
        	Quaternion rotation = Quaternion.LookRotation(relativePos);
        	transform.rotation = rotation;
			
		}
	}
	
	void OnTriggerEnter(Collider coll) {
		// если вошли в зону проигрыша анимаций атаки
		if (classOfEnemy == ClassOfEnemy.MAGE) {
			if (coll.tag == "MageTrigger") {
				
				// Stopping the agent and entering IDLE lets Update call Idle, which schedules the
				// attacks.
				enemy.chase = false;
				enemy.navMeshAgent.Stop(true);
				enemy.animator.SetBool("run", false);
				state = State.IDLE;
				canDamage = true;
				
			}
		
		} else if (coll.tag == "Player") {
			
			enemy.chase = false;
			enemy.navMeshAgent.Stop(true);
			enemy.animator.SetBool("run", false);
			state = State.IDLE;
			canDamage = true;
			
		}
	}
	
	void OnTriggerExit(Collider coll) {
		// если вышли из зоны проигрыша анимаций атаки в ключ, что нет опаности для персонажа
		// или дистанция атаковавшего слишком велика
		if (classOfEnemy == ClassOfEnemy.MAGE) {
			if (coll.tag == "MageTrigger") {
				
				// While a hit reaction plays, the run animation is left untouched until START
				// resumes the chase on the next frame.
				if (enemy.hit) {
					enemy.chase = true;
					state = State.START;
					canDamage = false;
				} else {
					enemy.chase = true;
					enemy.animator.SetBool("run", true);
					state = State.CHASE;
					canDamage = false;
				}
				
			}
		} else if (coll.tag == "Player") {
			
			if (enemy.hit) {
				enemy.chase = true;
				state = State.START;
				canDamage = false;
			} else {
				enemy.chase = true;
				enemy.animator.SetBool("run", true);
				state = State.CHASE;
				canDamage = false;
			}
		}
	}
	
	void EndJump() {
		
		// Restores the standing capsule: height 2, with its center 0.98 above the pivot.
		collider.height = 2.0f;
		collider.center = new Vector3(0, 0.98f, 0);
		
	}
	
	void Update () {
		// Sampled once per frame and read by Chase and Idle, which gate the animation flags on the
		// current base-layer state.
		stateInfo = enemy.animator.GetCurrentAnimatorStateInfo(0);
		
		switch (state) {
			
		case State.START:
			enemy.animator.SetBool("run", true); 
			enemy.chase = true;
			state = State.CHASE;
			break;
			
		case State.CHASE:
			Chase();
			break;
			
		// ATTACK and JUMP hold the enemy without doing any work each frame.
		case State.ATTACK:
			break;
			
		case State.IDLE:
			
			// Once the player is dead, an enemy in idle, attack or run switches to the idle1
			// animation instead of attacking.
			if (!PlayerInformation.player.alive) {
				if (stateInfo.IsName("Base Layer.idle") || stateInfo.IsName("Base Layer.attack") || 
					stateInfo.IsName("Base Layer.run")) {
					enemy.animator.SetBool("idle1", true);
				}
			} else {
				Idle();
			}
			
			break;
		
		case State.DEATH:
			enemy.animator.SetBool("idle1", true);
			
			break;
			
		case State.FALL:
			// The agent stays stopped for the whole FALL state; only EndFall moves it back to
			// START.
			enemy.navMeshAgent.Stop(true);
			enemy.chase = false;
			
			break;
			
		case State.JUMP:
			
			break;
		}
	}
	
	void EndFall () {
		// Going through START rather than CHASE makes the next Update turn the run animation back
		// on.
		state = State.START;
		enemy.fall = false;
	}
	
	// если враг следует к игроку
	void Chase() {
		// The destination is refreshed every frame so the agent follows a moving player.
		enemy.navMeshAgent.destination = enemy.target.position;
		
		// A pending hit is shown only from the run animation; once the animator has left run, the
		// hit bool and flag are cleared so the reaction plays once.
		if (stateInfo.IsName("Base Layer.run")) {
			if (enemy.hit) {
				enemy.animator.SetBool("hit", true);
			}
		} else {
			enemy.animator.SetBool("hit", false);
			enemy.hit = false;
		}
	}
	
	// враг стоит на месте и атакует
	void Idle () {
		
		if (stateInfo.IsName("Base Layer.idle")) {
			// enemy.attack is set before Attack starts and cleared when it ends, so Idle does not
			// start another attack while one is waiting.
			if (!enemy.attack) {
				enemy.attack = true;
				StartCoroutine(Attack());
			}
		} else {
			// Leaving idle, for example into the attack clip, clears the attack bool so the clip
			// is not triggered again.
			enemy.animator.SetBool("attack", false);
		}
		
		if (stateInfo.IsName("Base Layer.idle") || stateInfo.IsName("Base Layer.attack") || 
				stateInfo.IsName("Base Layer.run") || stateInfo.IsName("Base Layer.mageAttack")) {
			if (enemy.hit) {
				enemy.animator.SetBool("hit", true);
			}
		} else {
			enemy.animator.SetBool("hit", false);
			enemy.hit = false;
		}
		
		if (stateInfo.IsName("Base Layer.idle") || stateInfo.IsName("Base Layer.attack") || 
				stateInfo.IsName("Base Layer.run") || stateInfo.IsName("Base Layer.mageAttack")) {
			if (enemy.fall) {
				state = State.FALL;
				// The knockback applies a force of 1700 backward along the enemy's facing, using
				// the default ForceMode.
				rigidbody.AddForce(-transform.forward * 1700);
				enemy.animator.SetBool("fall", true);
			}
		} else {
			enemy.animator.SetBool("fall", false);
			enemy.fall = false;
		}

	}
	
	IEnumerator Attack() {
		
		// The float overload of Random.Range includes both ends, so an attack comes 0.8 to 2.3
		// seconds after idle is reached.
		attackDelay = Random.Range (0.8f ,2.3f);
		yield return new WaitForSeconds(attackDelay);
		enemy.animator.SetBool("attack", true);
		enemy.attack = false;
	}
	
	void Damage(int damage) {
		StartCoroutine(Hit(damage));
	}
	
	IEnumerator Hit(int damage) {
		enemy.hit = true;
		// Armor is subtracted and the result is floored at 1: damage 10 against armor 4 deals 6,
		// and damage 3 against armor 5 deals 1.
		int damageFull = damage - enemy.armor;
		
		if (damageFull <= 0) {
			damageFull = 1;
		}
		
		// повреждение монстра
		audio.PlayOneShot(hitSound);
		Instantiate(blood[0], enemy.bloodObject.position, Quaternion.identity);
		// Spawned at the viewport point one unit above the enemy, because GUIText positions are in
		// viewport space.
		Transform damageLabelNew = Instantiate(damageLable, 
					enemy.camera.WorldToViewportPoint(transform.position + Vector3.up), 
					transform.rotation) as Transform;
		// TimeUp reaches the label's EnemyLable component by message; the gold label below uses a
		// slower 0.45.
		damageLabelNew.SendMessage("TimeUp", 0.6f);
		damageLabelNew.guiText.text = "" + damageFull;
		damageLabelNew.guiText.color = Color.white;
		enemy.helth = enemy.helth - damageFull;
			
		// если смерть; a second hit in the same frame, or in the wait below, finds the enemy
		// already dead and does not run the death again.
		if (enemy.helth <= 0 && enemy.alive) {
			enemy.alive = false;
			// Yields once before dying; the gold is read after this wait and before the object is
			// destroyed.
			yield return new WaitForSeconds(0);
			int gold = enemy.price;
			Death();
				
			Transform damageLabelGold = Instantiate(damageLable, 
					enemy.camera.WorldToViewportPoint(transform.position + Vector3.up), 
					transform.rotation) as Transform;
			damageLabelGold.SendMessage("TimeUp", 0.45f);
			damageLabelGold.guiText.text = "+gold " + gold;
			damageLabelGold.guiText.color = Color.yellow;
				
			// выдача опыта
			PlayerInformation.player.gold = PlayerInformation.player.gold + gold;
			PlayerInformation.player.score = PlayerInformation.player.score + enemy.score;
			
		}
			
	}
	
	void Death () {

		// Destroy takes effect only at the end of the frame, so transform can still be read below
		// to place and pose the corpse.
		EnemyInformation.currentEnemy--;
		Destroy(this.gameObject);
		
		Transform tr = Instantiate(dead,  transform.position, transform.rotation) as Transform;
		
		// Copies the live pose onto the corpse so its bones start where the animated enemy stood.
		CopyTransformsRecurse(transform, tr);
	}
	
	void CopyTransformsRecurse (Transform scr, Transform dst) {
    	// Copy location and rotation:
    	dst.position = scr.position;
    	dst.rotation = scr.rotation;
  
		// Also apply these methods to all children (first recurses to the deepest layer first):
		foreach(Transform t1 in dst) {
        	// Children are matched by name among the source's direct children; a child with no
        	// match keeps its prefab pose.
        	Transform t2 = scr.Find(t1.name);
        	if (t2) {
            	CopyTransformsRecurse(t2, t1);
			}
		}
	}
	
	// передача номера волны
	void NumberOfWave (int wave) {
		// Stores the wave number sent by message into enemy.level.
		enemy.level = wave;
	} 
	
	// отправка сообщения DamageToPlayer, проигрывание урона по игроку
	void DamageToPlayer() {
		// A hit that lands while the enemy is chasing or dead is dropped and only clears the
		// attack flag.
		if (enemy.chase || !enemy.alive) {
			enemy.attack = false;
			return;
		}
		// если волшебник
		if (classOfEnemy == ClassOfEnemy.MAGE) {
			// Mages broadcast MageDamage to the player hierarchy first, then the usual
			// PlayerDamage with the enemy's wave-scaled damage.
			enemy.target.BroadcastMessage("MageDamage");
		}
		
		enemy.target.BroadcastMessage("PlayerDamage", enemy.damage);
	}
}
