using UnityEngine;

public class MainCameraController : MonoBehaviour {
		
	// Update is called once per frame
	void Update () 
	{
		
	}
	
}
