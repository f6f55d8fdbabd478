/*
 * Empty component: its Start and Update callbacks do nothing.
 */
using UnityEngine;

public class StartText : MonoBehaviour {
	void Start () {
		
	}

	void Update () {
	
	}
}
