/*
 * On start, sets the ready-screen placement, then creates and shows an ad banner.
 */
using UnityEngine;

public class IniciarBanner : MonoBehaviour {


	void Start () {
        AdMobUIManager.sharedInstace().placement = AdMobAdPlacement.READY_SCREEN;
        AdMobUIManager.sharedInstace().createBanner();
        AdMobUIManager.sharedInstace().showBanner();
	}
	

	// Update is called once per frame
	void Update () {
	}
}
