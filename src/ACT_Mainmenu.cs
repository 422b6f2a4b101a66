using UnityEngine;

/// <summary>
/// A tap goes back to the main menu through LoadingScene.
/// </summary>
public class ACT_Mainmenu : ACT_BUTTON {
	public override void init(){}

	public override void onBegan(){
		loadMainMenu();
	}

	public override void onMoving(){}

	public override void onEnded(){}

	public static void loadMainMenu(){
		LoadingScene.SceneToLoad = "MainMenu";
		Application.LoadLevel("LoadingScene");
	}
}
