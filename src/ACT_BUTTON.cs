using UnityEngine;

/// <summary>
/// A HUD button: init once at start, then onBegan, onMoving and onEnded as a touch (the mouse on the
/// desktop) presses on its collider, seen through cameraHUD, moves and lets go.
/// </summary>
public abstract class ACT_BUTTON : MonoBehaviour {
	public Camera cameraHUD;
	// Where the touch that pressed this button is now.
	protected Vector2 posicaoToque;

	private bool pressionado;
	private Ray ray;
	private RaycastHit raycastHit;

	public abstract void init();
	public abstract void onBegan();
	public abstract void onMoving();
	public abstract void onEnded();

	void Start () {
		init();
	}

	void Update () {
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WindowsEditor){
			foreach(Touch touch in Input.touches){
				processTouch(touch.phase, touch.position);
			}
		}else{
			if(Input.GetMouseButtonDown(0)){
				processTouch(TouchPhase.Began, Input.mousePosition);
			}else if(Input.GetMouseButtonUp(0)){
				processTouch(TouchPhase.Ended, Input.mousePosition);
			}else if(Input.GetMouseButton(0)){
				processTouch(TouchPhase.Moved, Input.mousePosition);
			}
		}
	}

	private void processTouch(TouchPhase phase, Vector2 point){
		posicaoToque = point;
		if(phase == TouchPhase.Began){
			ray = cameraHUD.ScreenPointToRay(point);
			if(Physics.Raycast(ray.origin, ray.direction, out raycastHit) && raycastHit.transform == transform){
				pressionado = true;
				onBegan();
			}
		}else if(pressionado && phase == TouchPhase.Moved){
			onMoving();
		}else if(pressionado && (phase == TouchPhase.Ended || phase == TouchPhase.Canceled)){
			pressionado = false;
			onEnded();
		}
	}
}
