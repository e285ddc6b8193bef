/*
 * Menu scene script: starts the SDK once per app run, quits on Escape and loads the "game" scene
 * from a button.
 */
using UnityEngine;
using UnityEngine.UI;

using SDK.Api;

public class DemoScript : MonoBehaviour {
	static int countPlay;

	private static SDKControl sdkControl = null;

	void Start () 
	{
		// countPlay is static, so it survives scene reloads and the SDK start runs only once.
		if (countPlay == 0) {
			sdkControl = new SDKControl ();
			sdkControl.startSDK("test_sdk");
			countPlay++;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit();
		}
	}

	public void gamePlayOnclick()
	{
		Application.LoadLevel("game"); 
	}
}
