/*
 * Runs the configured back action: it quits the app, or sends functionTarget as a message to
 * targetObject. It runs on the Android back key (Escape) or when BackButton calls performAcition.
 */
using UnityEngine;

public class DeviceBackButton : MonoBehaviour {
	
	public enum Action
	{
		exit = 0,
		custom = 1
	}
	
	public Action action;
	public GameObject targetObject;
	public string functionTarget;
	
	public void performAcition()
	{
		switch (action) {
			
		case Action.exit:
			Application.Quit();
			break;
			
		case Action.custom:
			targetObject.SendMessage(functionTarget);
			break;
			
		}
	}
	
	void Update () 
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				performAcition();
			}
		}	
	}
	
}
