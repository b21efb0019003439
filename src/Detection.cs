/*
 * Keeps the assigned body kinematic until a Player-tagged object stops touching this object, then
 * makes it dynamic and lets it fall with fallSpeed as its gravity scale.
 */
using UnityEngine;

public class Detection : MonoBehaviour {
        [SerializeField] private float fallSpeed;
        [SerializeField] private Rigidbody2D gravity;
	// Use this for initialization
	void Start () {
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
