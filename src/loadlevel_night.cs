/*
 * Starts loading the scene at build index 4 asynchronously and waits until it finishes.
 */
using UnityEngine;
using System.Collections;

public class loadlevel_night : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {
		AsyncOperation async = Application.LoadLevelAsync(4);
		yield return async;
		
	}
	
	
}
