/*
 * Moves the object every frame along a direction chosen at random once at start, and also by
 * gravity if enabled.
 */
using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour {
	public float speed = 30;
	public bool gravity = false;
	public Vector3 baseDir = Vector3.zero;
	public Vector3 axis = Vector3.forward;


	Vector3 dir;

	
	void Start () {
	    dir = new Vector3(Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f)).normalized;
	    // Scaling by axis zeroes the masked components; baseDir is added afterward and is not
	    // scaled.
	    dir.Scale(axis);
	    dir += baseDir;
	}

	void Update () {
		transform.Translate(dir * speed * Time.deltaTime);
		if (gravity)
			transform.Translate(Physics.gravity * Time.deltaTime);
	}

}
