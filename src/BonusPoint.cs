using UnityEngine;

public class BonusPoint : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Moves the marker straight up in world space at 70 units per second.
		transform.Translate (Vector3.up*Time.deltaTime * 70, Space.World);
	}
}
