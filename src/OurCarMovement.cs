/*
 * Makes the car jump along z when jumpMove is clicked. The click sets jumpVelocity and takes a
 * first step, and Update keeps applying the arc while z is below zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OurCarMovement : MonoBehaviour {

	Rigidbody rb;
	public Button jumpMove;
	public float jumpVelocity;
	public float g;

	public Animator animator;
	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody> ();
		animator = transform.GetComponentInChildren<Animator> ();
		jumpMove.onClick.AddListener (() => {
			StartCoroutine (JumpMove ());
		});
	}

	// Update is called once per frame
	void Update () {
		if (transform.position.z < 0) {
			transform.position += new Vector3 (0, 0, -jumpVelocity*Time.deltaTime + g*Time.deltaTime*Time.deltaTime/2);
			jumpVelocity -= g * Time.deltaTime;
		}
	}

	IEnumerator JumpMove(){
		jumpVelocity = 5;
		// Starting from z = 0, this step must take z below zero for Update to continue the arc.
		transform.position += new Vector3(0, 0, -jumpVelocity*Time.deltaTime + g * Time.deltaTime*Time.deltaTime/2);
		yield return new WaitForSeconds (3);
	}
 }
