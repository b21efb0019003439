/*
 * Ground piece that stays kinematic until a Player-tagged object leaves contact with it, then
 * turns dynamic and falls with fallSpeed as its gravity scale.
 */
using UnityEngine;

public class GroundFall : MonoBehaviour {

        [SerializeField] private float fallSpeed;
        Rigidbody2D gravity;
	// Use this for initialization
	void Start () {
	      gravity = GetComponent<Rigidbody2D>();
	      gravity.bodyType = RigidbodyType2D.Kinematic;
	}

      public void OnCollisionExit2D(Collision2D target)
     {
	if (target.gameObject.tag == "Player"){
	   gravity.bodyType = RigidbodyType2D.Dynamic;
                   gravity.gravityScale = fallSpeed;
	}
     }
	
}
