/*
 * Holds a box weightless until a Player-tagged object hits it, then uses gravityForce as its
 * gravity scale so it falls.
 */
using UnityEngine;

public class BoxScript : MonoBehaviour {
     [SerializeField] private float gravityForce;
     Rigidbody2D gravity;

	// Use this for initialization
	void Start () {
          gravity = GetComponent<Rigidbody2D>();
          gravity.gravityScale = 0;

          // A zero or negative inspector value falls back to 0.3.
          if (gravityForce <= 0)
          {
                   gravityForce = 0.3f;
          }
	}


	void OnCollisionEnter2D(Collision2D target)
	 {
	if (target.gameObject.tag == "Player"){
		gravity.gravityScale = gravityForce;
	      }
	 }
}
