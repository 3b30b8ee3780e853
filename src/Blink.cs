/*
 * Flashes this object's mesh on and off every 0.2 seconds while the component is enabled, starting
 * each time it becomes enabled.
 */
using UnityEngine;
using System.Collections;

public class Blink : MonoBehaviour {

	void Start () {
	
	}
	
	void OnEnable () {
		StartCoroutine (Blinking ());
	}
	
	IEnumerator Blinking () {
		// Disabling the component ends this loop after the current wait, so the mesh may be left
		// visible or hidden.
		while (enabled) {
			GetComponent<MeshRenderer> ().enabled = true;
			yield return new WaitForSeconds (0.2f);
			
			GetComponent<MeshRenderer> ().enabled = false;
			yield return new WaitForSeconds (0.2f);
		}
	}
}
