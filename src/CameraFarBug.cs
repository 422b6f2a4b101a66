/*
 * Each frame sets the SceneCamera near clip plane to 0.3 while cessna is below height 10, and to 1
 * otherwise.
 */
using UnityEngine;

public class CameraFarBug : MonoBehaviour {
	
	private int ctd=0;
	public MoveAirplane cessna;
	public Camera cam;
	
	void Start(){
		cam = GameObject.Find("SceneCamera").GetComponent<Camera>();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(cam != null){
			if(cessna.transform.position.y<10){
				cam.near = 0.3f;
			}else{
				cam.near = 1f;
			}
		}
	}
}
