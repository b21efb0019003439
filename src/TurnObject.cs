/*
 * Spins the object about z by speed degrees each physics step.
 */
using UnityEngine;

public class TurnObject : MonoBehaviour {

      [SerializeField] private float speed;

      	
      void FixedUpdate () {
	transform.Rotate(0, 0, speed);
      }
}
