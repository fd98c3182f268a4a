/*
 * Drives a 2D player each frame: it picks gravity, mass, speed and animator from the power-up
 * flags, adjusts speed on certain parent platforms, then moves, jumps and animates from arrow-key
 * input while alive. Raycasts against the Ground layer set jumpT, left and right, which gate
 * movement, jumps and the run, jump or idle clip. Land, water and leafUp each handle jumping
 * differently, and only land uses PlayerJump. Once live is false, by falling too low or touching
 * an enemy, it plays a death sound once, counts the death in PlayerPrefs and reloads the scene
 * after two seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour {
	public bool left;
	public bool right;
	public bool water;
	public bool normalUp;
	public bool leafUp;
	public bool bombUp;
	public bool hiddenUp;
	public bool starPower;
	public float speed;
	public float jump;
	/// <summary>
	/// Loaded from PlayerPrefs; only the value 3 lets the "a" key toggle starPower.
	/// </summary>
	public int starPowerCheck;
	public Transform dino;
	public AudioSource[] sounds;
	public RuntimeAnimatorController normalAnimator;
	public RuntimeAnimatorController leafUpAnimator;
	public RuntimeAnimatorController bombUpAnimator;
	public RuntimeAnimatorController hiddenUpAnimator;
	public RuntimeAnimatorController startUpAnimator;

	/// <summary>
	/// Set to 1 on the first dying frame so the death sound and counter run once; it resets only
	/// when the scene reloads.
	/// </summary>
	[HideInInspector] private int playD;
	/// <summary>
	/// Set to 1 by a water jump and cleared once "run water" plays, so that clip starts once per
	/// jump.
	/// </summary>
	[HideInInspector] private int waterAnim;
	public bool live = true;
	public bool move = true;
	private float pressTime;
	private float jumpTime;
	private float extraJump;
	/// <summary>
	/// Seconds spent airborne with no axis input; after one second the player is nudged in the
	/// facing direction.
	/// </summary>
	private float bugFallStop;
	public bool jumpT;
	private Animator anim;
	public SpriteRenderer sprite;
	[HideInInspector] public Rigidbody2D rb;
	private int jumpTimesAchi;
	private int dieTimes;
	private AudioSource starMusic;

	void Start() {
		rb = GetComponent<Rigidbody2D>();
		sprite = dino.GetComponent<SpriteRenderer>();
		anim = dino.GetComponent<Animator>();
		starPowerCheck = PlayerPrefs.GetInt("PlayerPowerStar");
		jumpTimesAchi = PlayerPrefs.GetInt("JumpTimesAchievements");
		dieTimes = PlayerPrefs.GetInt("DieTimesAchievements");
		// Expects the fifth child of this object to carry the AudioSource used for star music.
		starMusic = transform.GetChild(4).GetComponent<AudioSource>();
	}

	void Update() {
		if (!water) {
			// The flags are checked in the order leafUp, bombUp, hiddenUp, so the first one set
			// wins; star power applies only when none is set.
			if (leafUp) {
				normalUp = false;
				// Gravity rises from 0.1 to 0.2 at or above 4.4, the same height that stops the
				// upward leaf force.
				if (transform.position.y >= 4.4f) {
					rb.gravityScale = 0.2f;
					rb.mass = 0.2f;
				} else {
					rb.gravityScale = 0.1f;
					rb.mass = 0.1f;
				}
				speed = 3.5f;
				anim.runtimeAnimatorController = leafUpAnimator;
			} else if (bombUp) {
				normalUp = false;
				rb.gravityScale = 1;
				rb.mass = 1;
				speed = 3.5f;
				anim.runtimeAnimatorController = bombUpAnimator;
			} else if (hiddenUp) {
				normalUp = false;
				rb.gravityScale = 1;
				rb.mass = 1;
				speed = 3.5f;
				anim.runtimeAnimatorController = hiddenUpAnimator;
			} else {
				normalUp = true;
				rb.gravityScale = 1;
				rb.mass = 1;
				if (starPower) {
					starMusic.enabled = true;
					speed = 5;
					anim.runtimeAnimatorController = startUpAnimator;
				} else {
					starMusic.enabled = false;
					speed = 3.5f;
					anim.runtimeAnimatorController = normalAnimator;
				}
			}
		} else {
			// In water only the animator changes; gravity, mass and speed keep what the last
			// non-water frame set.
			anim.runtimeAnimatorController = normalAnimator;
		}

		// These run after the power-up block, so while an arrow is held they override its speed;
		// on a side-moving platform left moves at 1 and right at 3.
		if (transform.parent != null) {
			if (transform.parent.GetComponent<PlatformSurf>() != null) {
				if (Input.GetKey(KeyCode.LeftArrow)) {
					speed = 2;
				} else if (Input.GetKey(KeyCode.RightArrow)) {
					speed = 1.5f;
				}
			}

			if (transform.parent.GetComponent<MovePlayer>() != null) {
				if (Input.GetKey(KeyCode.LeftArrow)) {
					speed = 2;
				} else if (Input.GetKey(KeyCode.RightArrow)) {
					speed = 2;
				}
			}

			if (transform.parent.GetComponent<PlatformMoveSide>() != null) {
				if (Input.GetKey(KeyCode.LeftArrow)) {
					speed = 1;
				} else if (Input.GetKey(KeyCode.RightArrow)) {
					speed = 3;
				}
			}
		}

		if (starPowerCheck == 3) {
			if (Input.GetKeyDown("a")) {
				starPower = !starPower;
			}
		}

		if (live && Time.timeScale != 0) {
			if (move) {
				// On land each key moves at a fixed speed; water and leafUp use the Horizontal
				// axis instead.
				if (!water && !leafUp) {
					if (Input.GetKey(KeyCode.LeftArrow) && left) {

						transform.Translate(-speed * Time.deltaTime, 0f, 0f);
						sprite.flipX = true;
					} else if (Input.GetKey(KeyCode.RightArrow) && right) {

						transform.Translate(speed * Time.deltaTime, 0f, 0f);
						sprite.flipX = false;
					}
				} else {
					if (water || leafUp) {
						transform.Translate(Input.GetAxis("Horizontal") * speed * Time.deltaTime, 0f, 0f);
						if (Input.GetAxis("Horizontal") < 0 && left) {
							sprite.flipX = true;
						} else if (Input.GetAxis("Horizontal") > 0 && right) {
							sprite.flipX = false;
						}
					}
				}
			}

			if (!water&&!leafUp) {
				PlayerJump();
				// jumpT is set after PlayerJump runs, so the jump logic sees the previous frame's
				// ground result.
				if (Physics2D.Raycast(transform.position, -Vector2.up, 0.7f, 1 << LayerMask.NameToLayer("Ground"))) {
					jumpT = true;
				} else {
					jumpT = false;
				}
			} else if (water) {
				if (Physics2D.Raycast(transform.position, -Vector2.up, 0.7f, 1 << LayerMask.NameToLayer("Ground"))) {
					jumpT = true;
				} else {
					jumpT = false;
					// Airborne in water with no axis input, the player drifts left at 0.5 per
					// second if facing left, else right at 2 per second.
					if (sprite.flipX && Input.GetAxis("Horizontal") == 0 && left) {
						transform.Translate(-0.5f * Time.deltaTime, 0f, 0f);
					} else if (Input.GetAxis("Horizontal") == 0 && right) {
						transform.Translate(2 * Time.deltaTime, 0f, 0f);
					}
				}

				if (Input.GetKeyDown(KeyCode.UpArrow)&&move) {
					jumpTimesAchi++;
					PlayerPrefs.SetInt("JumpTimesAchievements",jumpTimesAchi);
					rb.AddForce(Vector2.up * jump, ForceMode2D.Impulse);
					sounds[0].Play();
					waterAnim = 1;
				}
			} else if (leafUp) {
				if (Physics2D.Raycast(transform.position, -Vector2.up, 0.7f, 1 << LayerMask.NameToLayer("Ground"))) {
					jumpT = true;
				} else {
					jumpT = false;
					if (sprite.flipX && Input.GetAxis("Horizontal") == 0 && left) {
						transform.Translate(-1 * Time.deltaTime, 0f, 0f);
					} else if (Input.GetAxis("Horizontal") == 0 && right) {
						transform.Translate(1 * Time.deltaTime, 0f, 0f);
					}
				}

				// Holding Up below 4.4 applies a small continuous force each frame rather than one
				// impulse.
				if (Input.GetKey(KeyCode.UpArrow) && move) {
					if (transform.position.y < 4.4f) {
						rb.AddForce(Vector2.up * 0.3f, ForceMode2D.Force);
					}
				}
			}

			// Side rays of 0.5 clear left or right when Ground is beside the player, which blocks
			// key movement that way.
			if (Physics2D.Raycast(transform.position, Vector2.left, 0.5f, 1 << LayerMask.NameToLayer("Ground"))) {
				left = false;
			} else {
				left = true;
			}

			if (Physics2D.Raycast(transform.position, Vector2.right, 0.5f, 1 << LayerMask.NameToLayer("Ground"))) {
				right = false;
			} else {
				right = true;
			}

			if (Input.GetKey(KeyCode.LeftArrow) && jumpT && left && move) {
				anim.Play("run");
			} else if (Input.GetKey(KeyCode.RightArrow) && jumpT && right && move) {
				anim.Play("run");
			} else if (!jumpT) {
				if (water) {
					if (waterAnim == 1) {
						anim.Play("run water");
						waterAnim = 0;
					}
				} else {
					anim.Play("jump");
				}
			} else {
				anim.Play("idle");
			}
		} else if (Time.timeScale != 0) {
			if (playD == 0) {
				sounds[3].Play();
				// The stored count stops rising once it reaches 101.
				if (dieTimes < 101) {
					dieTimes++;
					PlayerPrefs.SetInt("DieTimesAchievements",dieTimes);
				}
				playD = 1;
			}

			rb.gravityScale = 0;
			GetComponent<CapsuleCollider2D>().enabled = false;
			anim.Play("gameover");
			// Reached on every dead frame, so the reload is scheduled again each frame until the
			// first one fires.
			Invoke("ResetLevel", 2.0f);
		}

		// Above 6.5 the player is put back to 6.4 and a drag of 100 damps its velocity.
		if (transform.position.y >= 6.5f) {
			transform.position = new Vector3(transform.position.x, 6.4f, transform.position.z);
			rb.drag = 100;
		} else {
			rb.drag = 0;
		}

		// Falling to -4.3 or lower sets live to false, so the death branch runs from the next
		// frame.
		if (transform.position.y <= -4.3f) {
			live = false;
		}

		if (jumpT == false && Input.GetAxis("Horizontal") == 0 && Input.GetAxis("Vertical") == 0) {
			bugFallStop += 1 * Time.deltaTime;
			if (bugFallStop > 1) {
				if (sprite.flipX == false) {
					transform.Translate(1 * Time.deltaTime, 0f, 0f);
				} else if (sprite.flipX == true) {
					transform.Translate(-1 * Time.deltaTime, 0f, 0f);
				}
			}
		} else {
			bugFallStop = 0;
		}
	}

	public void PlayerJump() {
		if (jumpT) {
			// pressTime counts grounded time, so a jump needs at least 0.05 seconds on the ground
			// after landing.
			if (pressTime < 1) {
				pressTime += 1 * Time.deltaTime;
			}

			if (Input.GetKeyDown(KeyCode.UpArrow) && pressTime >= 0.05f) {
				// Counts the jump for the achievements.
				jumpTimesAchi++;
				PlayerPrefs.SetInt("JumpTimesAchievements",jumpTimesAchi);
				
				rb.AddForce(Vector2.up * jump, ForceMode2D.Impulse);
				pressTime = 0;
				extraJump = 1;
			}

			jumpTime = 0;
			extraJump = 0;
		} else {
			pressTime = 0;
			jumpTime += 1 * Time.deltaTime;

			// A second jump is allowed within 0.5 seconds of leaving the ground while extraJump is
			// 0.
			if (jumpTime < 0.5f && Input.GetKeyDown(KeyCode.UpArrow) && extraJump == 0) {
				// Counts the jump for the achievements.
				jumpTimesAchi++;
				PlayerPrefs.SetInt("JumpTimesAchievements",jumpTimesAchi);
				
				rb.AddForce(Vector2.up * jump, ForceMode2D.Impulse);
				extraJump = 1;
			}

			if (Input.GetKeyUp(KeyCode.UpArrow)) {
				// Releasing Up in the air pushes down with an impulse of 4, cutting the jump
				// short.
				rb.AddForce(Vector2.down * 4, ForceMode2D.Impulse);
			}
		}
	}

	private void ResetLevel() {
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "Enemy") {
			// With star power, an Enemy that has EvilDinos is killed; any other Enemy contact
			// kills the player.
			if (starPower && other.GetComponent<EvilDinos>() != null) {
				other.GetComponent<EvilDinos>().live = false;
			} else {
				live = false;
			}
		}
	}
}
