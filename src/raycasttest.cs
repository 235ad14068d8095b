/*
 * Each frame casts a 20-unit ray along the object's forward axis, logs the first collider hit, and
 * draws the ray in green.
 */
using UnityEngine;

public class raycasttest : MonoBehaviour {

    Ray ray;
    RaycastHit hit;
	
	void Start () {
	
	}
	
	void Update () {
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward) * 20f,out hit, 20f))
            Debug.Log(hit.collider.name);
        Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.forward) * 20f,Color.green);
	}
}
