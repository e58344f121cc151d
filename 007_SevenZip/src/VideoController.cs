using UnityEngine;
using Loader;

public class VideoController : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// This scene only hands off to the main menu as soon as it starts.
		LoadManager.LoadLevel("MainMenu");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
