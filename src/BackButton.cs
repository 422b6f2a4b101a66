/*
 * Makes a HUD object act as an on-screen back button. A touch that begins on it, or a left click,
 * is raycast from the HUD camera. A hit on this transform runs the DeviceBackButton found at
 * Start, the same action as the hardware back key.
 */
using UnityEngine;

public class BackButton : MonoBehaviour {
	
	
	public Camera cameraHUD;
	private Ray ray;
	private RaycastHit raycastHit;
	
	private DeviceBackButton deviceBackButton;
	
	// Use this for initialization
	void Start () 
	{
		// If no object has this name, Find returns null and this line throws. The null check below
		// covers only a found object that lacks the component.
		deviceBackButton = GameObject.Find("DeviceBackButton").GetComponent<DeviceBackButton>();
	}
	
	public bool processTouch(Vector2 point)
	{
		
		ray = cameraHUD.ScreenPointToRay(point);
		
		if(Physics.Raycast(ray.origin,ray.direction,out raycastHit))
		{
			if(raycastHit.transform == transform)
			{
			
				if(deviceBackButton != null)
				{
					deviceBackButton.performAcition();
				}
			
				// Returns true on a hit even without a DeviceBackButton, so the touch loop stops
				// at the first touch on the button.
				return true;
				
			}
			else
			{
				return false;
			}
		}
		else
		{
			return false;
		}
	}
	
	private void touchMonitorMobile()
	{
		foreach (var touch in Input.touches) 
		{	
			if(touch.phase == TouchPhase.Began)
			{
				if(processTouch(touch.position))
				{
					break;
				}
			}
		}
	}
	
	private void touchMonitorDefault()
	{
		if(Input.GetMouseButtonDown(0)) 
		{
			processTouch(Input.mousePosition);
		}
		
	}
	
	void Update () 
	{
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WindowsEditor)
		{
			touchMonitorMobile();
		}
		else
		{
			touchMonitorDefault();
		}
	}
	
}
