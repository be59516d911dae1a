/*
 * Steers this object toward the object tagged Player, found once in Start: it closes in from any
 * distance above 15 units and stops moving inside 15, logging instead.
 */
using UnityEngine;

public class MoveToWards : MonoBehaviour {
	public GameObject enemy;
	public float speed;
	private GameObject target;
	private float dist;
	// Use this for initialization
	void Start () {
		target = GameObject.FindWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
		dist = Vector3.Distance (target.transform.position, transform.position);

		// At dist 30, MoveTowards steps speed*deltaTime toward the target without passing it;
		// beyond 40, Automatic faces the target and moves the same step forward.
		if (dist <= 40 && dist > 15) {

						transform.LookAt (target.transform.position);
						transform.position = Vector3.MoveTowards (transform.position, target.transform.position, speed * Time.deltaTime);
				} else if (dist <= 15) { 
						Debug.Log ("distance");
				} else {
						Automatic ();
				}

	}

	void Automatic(){
		transform.LookAt (target.transform.position);
		transform.Translate(Vector3.forward * speed * Time.deltaTime);
	
	}
}
