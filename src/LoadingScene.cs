using UnityEngine;

/// <summary>
/// The loading scene: loads the scene named in SceneToLoad.
/// </summary>
public class LoadingScene : MonoBehaviour {

	public static string SceneToLoad;

	void Start ()
	{
		Application.LoadLevel(SceneToLoad);
	}
}
