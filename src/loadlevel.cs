/*
 * Starts loading the scene at build index 1 asynchronously and waits for it.
 */
using UnityEngine;
using System.Collections;

public class loadlevel : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {
		AsyncOperation async = Application.LoadLevelAsync(1);
		yield return async;

	}
	

}
