/*
 * Gives each spawned hazard a constant downward velocity of speed times level.
 */
using UnityEngine;

public class ObjectMoveMent : MonoBehaviour {

	Rigidbody rb;
	public float speed;
	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody> ();
		rb.velocity = Vector3.down * speed * GameManagers.level;
	}
}
