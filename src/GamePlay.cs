/*
 * Drives interstitial ads in the game scene for three placements: "play_game" loads and shows in
 * one call, while "back_to_menu" and "game_over" are loaded first and shown later. Start builds
 * the InterstitialAdControl and subscribes to its events, so every public method needs Start to
 * have run first. HandleAdLoaded sets the loaded flags, and each show clears its flag, so one load
 * serves one show. For "back_to_menu", an error, a dismissal, or a show before loading finishes
 * all fall back to loading the "demo" scene.
 */
using UnityEngine;
using UnityEngine.UI;

using SDK.Api;

public class GamePlay : MonoBehaviour {
	public GameObject loadingTH2;
	public GameObject loadingTH3;
	
	private InterstitialAdControl interAdControl;

	private bool isLoadedBackToMenu = false;
	private bool isLoadedGameOver   = false;

	public void loadAndShowAdsTH1 () 
	{
		interAdControl.loadAndShowAds ("play_game");
	}

	public void loadAdsTH2 () 
	{
		interAdControl.loadAds ("back_to_menu");
		loadingTH2.SetActive (true);
	}

	public void showAdsTH2 ()
	{ 	if (isLoadedBackToMenu) {
			interAdControl.showAds ("back_to_menu");
			isLoadedBackToMenu = false;
		} else {
			Application.LoadLevel("demo");
		}
	}
	
	public void loadAdsTH3 () 
	{
		interAdControl.loadAds ("game_over");
		loadingTH3.SetActive (true);
	}

	public void showAdsTH3 ()
	{ 	if (isLoadedGameOver) {
			interAdControl.showAds ("game_over");
			isLoadedGameOver = false;
		} else {
			interAdControl.showTest("Show popup Game Over");
			interAdControl.loadAds ("game_over");
		}
	}

	void Start () 
	{
		interAdControl = new InterstitialAdControl ();
		interAdControl.setAdListener ();
		interAdControl.AdLoaded    += new System.EventHandler<AdListenerEventAgr> (HandleAdLoaded);
		interAdControl.AdError     += new System.EventHandler<AdListenerEventAgr> (HandleAdError);
		interAdControl.AdDismissed += new System.EventHandler<AdListenerEventAgr> (HandleAdDismissed);
	}

	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("demo");
		}
	}

	public void HandleAdLoaded(object sender, AdListenerEventAgr args)
	{
		if (args.param == "back_to_menu") {
			isLoadedBackToMenu = true;
			// Hides the loading object that loadAdsTH2 turned on.
			loadingTH2.SetActive (false);
		} else if (args.param == "game_over") {
			isLoadedGameOver = true;
			loadingTH3.SetActive (false);
		}
		interAdControl.showTest("HandleAdLoaded event received with param = " + args.param); 
	}

	public void HandleAdError(object sender, AdListenerEventAgr args)
	{
		if (args.param == "back_to_menu") {
			Application.LoadLevel("demo");
		} else if (args.param == "game_over") {
			interAdControl.showTest("Show popup Game Over");
			interAdControl.loadAds ("game_over");
		}
		interAdControl.showTest("HandleAdFailed event received with param = " + args.param); 
	}

	public void HandleAdDismissed(object sender, AdListenerEventAgr args)
	{
		if (args.param == "back_to_menu") {
			Application.LoadLevel("demo");
		} else if (args.param == "game_over") {
			interAdControl.showTest("Show popup Game Over");
			interAdControl.loadAds ("game_over");
		}
		interAdControl.showTest("HandleAdDismissed event received with param = " + args.param); 
	}
}
