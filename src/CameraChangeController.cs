/*
 * Moves and aims the flight cameras. Awake stores the instance that sharedInstance returns. setup
 * finds the Player, or changeCameraTarget sets any target. Each LateUpdate places cameras[0]
 * distancia behind and altura above the target, then turns every camera toward it. changeCamera
 * activates only the given index.
 */
using UnityEngine;

/// <summary>
/// The flight cameras: cameras[0] follows behind the target, the others only look at it.
/// </summary>
public class CameraChangeController : MonoBehaviour {
	public static int CAMERA_TOWER = 1;

	public Camera[] cameras;
	public float distancia = 20f;
	public float altura = 5f;

	private Transform alvo;
	private static CameraChangeController instance;

	void Awake(){
		instance = this;
	}

	public static CameraChangeController sharedInstance(){
		return instance;
	}

	public void setup(){
		alvo = GameObject.FindGameObjectWithTag("Player").transform;
	}

	public void changeCamera(int camera){
		for(int i = 0; i < cameras.Length; i++){
			cameras[i].gameObject.SetActive(i == camera);
		}
	}

	public void changeCameraTarget(GameObject alvo){
		this.alvo = alvo.transform;
	}

	void LateUpdate(){
		if(alvo != null){
			cameras[0].transform.position = alvo.position - alvo.forward*distancia + Vector3.up*altura;
			foreach(Camera camera in cameras){
				camera.transform.LookAt(alvo);
			}
		}
	}
}
