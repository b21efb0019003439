using UnityEngine;

public class PlayerEat : MonoBehaviour {

	// other is the other collider
	// collider has the tragger property ticked
	// object should have a rigidbody component attach
	// mus have a rigidbody to work
	void OnTriggerEnter2D(Collider2D other){
		// Only the Player-tagged object removes the item; other tags are ignored.
		if (other.tag == "Player") {
			Destroy (gameObject);
		}
	}
}
