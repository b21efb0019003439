/*
 * Runs the player of a side-scroller: each physics step checks ground contact, moves the player
 * right once the game has started, applies jumps and sets animation. Each frame, touch or mouse
 * swipes become jump and slide animator requests. SlideBehaviour sets Slide while the slide state
 * runs. After PlayerDamage clears health, movement stops, and once the disappear timer passes its
 * duration the game-over screen is shown and play is paused.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using DigitalRuby.SoundManagerNamespace;
using UnityEngine.UI;


public class PlayerControler : MonoBehaviour 
{
	[SerializeField] private LayerMask selectGround;
    [SerializeField] private float speedMouvement;
    /// <summary>
    /// Each point is tested with an overlap circle of pointRadius against the selectGround layers
    /// in isGrounded.
    /// </summary>
    [SerializeField] private Transform[] groundPoints;
    [SerializeField] private float pointRadius;
	[SerializeField] private float jumpForce;
	private Rigidbody2D playerRigidBody;
	private Animator PlayerAnimator;
	private BoxCollider2D playerCollider;
	public bool run;
	private bool health;
	/// <summary>
	/// Seconds since death, compared with dispearDuration (set to 2 in Start) before the game-over
	/// screen appears.
	/// </summary>
	private float dispearCount;
	private float dispearDuration;
	/// <summary>
	/// Stays 0 until the game starts and is then fixed at 1, so the player only ever runs right.
	/// </summary>
	private float horizontal;


	Vector2 firstPressPos;
	Vector2 secondPressPos;
	Vector2 currentSwipe;


	public BoxCollider2D PlayerCollider {
		get {
			return playerCollider;
		}

		set {
			playerCollider = value;
		}
	}

	public static PlayerControler Instance{ get; set;}

	public bool Slide{ get; set; }

	public bool Jump{ get; set; }

	public bool OnGround{ get; set; }


	public static bool dead { get; set; }



	// Use this for initialization
	void Start () {
		Instance = this;
		playerRigidBody = GetComponent<Rigidbody2D> ();
		PlayerAnimator = GetComponent<Animator> ();
		playerCollider = GetComponent<BoxCollider2D> ();
		Slide = false;
		Jump = false;
		run = true;
		dead = false;

		health = true;
		dispearDuration = 2f;

	}

	// Update is called once per frame
	void Update ()
        {
	  Swipe();
	  Swipe2();
	}

	void FixedUpdate(){
		OnGround = isGrounded ();

		PlayerLayer ();
		if (Player.Instance.StartGame == true) {
			horizontal = 1f;
		}
        if(health)
        {
	    	     PlayerMouvement ();
	    	     PlayerJump ();
		     PlayerDirection ();
        }
		else {
		      dead = true;
		      dispearCount += Time.deltaTime;

		      // With a duration of 2 and a 0.02 s physics step, this fires after about 100 steps,
		      // and the check runs again on each later step while health stays false.
		      if (dispearCount > dispearDuration) {
		          ParallaxScript.Horizontal =0;
		          GOverManager.Instance.ShowOverManager ();
			  PauseManager.paused = true;
		      }
		}
	}

	void PlayerMouvement(){
		if (OnGround && run) {
			// Only the x velocity is set, and only on the ground, so vertical speed is kept and
			// airborne motion keeps its momentum.
			playerRigidBody.velocity = new Vector2 (horizontal * speedMouvement, playerRigidBody.velocity.y);
		}
	}

	void PlayerDirection(){
		if (horizontal > 0 && !Slide) {
			PlayerAnimator.SetInteger ("mouvement", 1);
			transform.localScale = new Vector3 (1, 1, 1);
		} else {
			PlayerAnimator.SetInteger ("mouvement", 0);

		}
	}

	void PlayerLayer(){
		if (!OnGround) {
			PlayerAnimator.SetLayerWeight (1, 1);

		} else {
			PlayerAnimator.SetLayerWeight (1, 0);
		}
	}

	void PlayerJump(){
		if (OnGround && Jump && !Slide) {
			// Force is added on each physics step while all three conditions hold, until the
			// upward velocity makes isGrounded return false.
			playerRigidBody.AddForce (new Vector2 (0, jumpForce));
		}

		if (playerRigidBody.velocity.y <= 0) {
			PlayerAnimator.SetBool ("land", true);
		}

		if (OnGround) {
			PlayerAnimator.SetBool ("land", false);
			PlayerAnimator.SetBool ("jump", false);
			PlayerAnimator.ResetTrigger ("slide");
			Jump = false;

		}
	}

       public void PlayerDamage(){

             health = false;
	     PlayerAnimator.SetTrigger ("dead");
	     AdManager.Instance.ShowFull();

       }

	private bool isGrounded(){
		// A rising body is never grounded, which stops a jump from being read as ground contact on
		// its first upward steps.
		if (playerRigidBody.velocity.y <= 0) {
			foreach (Transform point in groundPoints) {
				Collider2D[] colliders = Physics2D.OverlapCircleAll (point.position, pointRadius, selectGround);
				for (int i = 0; i < colliders.Length; i++) {
					if (colliders [i].gameObject != gameObject) {
                                          
						return true;

					}

				}

			}

		}


		return false;
	}

      


    public void Swipe()
    {

        if (Input.touches.Length > 0)
        {
            Touch t = Input.GetTouch(0);
            if (t.phase == TouchPhase.Began)
            {
                firstPressPos = new Vector2(t.position.x, t.position.y);
            }
            if (t.phase == TouchPhase.Ended)
            {
                secondPressPos = new Vector2(t.position.x, t.position.y);
                currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
                // After normalizing, a swipe counts as vertical when x lies strictly between -0.5
                // and 0.5, meaning within 30 degrees of straight up or down; a drag 30 px right
                // and 100 px up becomes (0.29, 0.96), which is an up swipe.
                currentSwipe.Normalize();

                //Up swipe
                if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f && Slide == false)
                {
                    SoundScript.Instance.Play_S(1);
                    PlayerAnimator.SetBool("jump", true);
                }
                //down swipe
                if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
                {
                    SoundScript.Instance.Play_S(2);
                    PlayerAnimator.SetTrigger("slide");
                    // The collider stays off until SlideBehaviour turns it back on when the slide
                    // state exits.
                    playerCollider.enabled = false;
                }
            }
        }

    }

    public void Swipe2()
    {

        // Mouse counterpart of Swipe with the same direction thresholds; it plays no sounds.
        if (Input.GetMouseButtonDown(0))
        {
            firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        }

        if (Input.GetMouseButtonUp(0))
        {
            secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
            currentSwipe.Normalize();

            //Up swipe
            if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
            {
                Debug.Log("up swipe");

                if (Slide == false)
                {
                    PlayerAnimator.SetBool("jump", true);
                }
            }
            //down swipe
            if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
            {
                Debug.Log("down swipe");

                PlayerAnimator.SetTrigger("slide");
                playerCollider.enabled = false;
            }

        }


    }

}
