/*
 * Maps taps on the main menu toolbar buttons to menu states and moves the selectedOption marker
 * onto the tapped button. A caller passes a touch phase and a screen point. The point is raycast
 * through the HUD camera, and only an ended phase changes anything.
 */
using UnityEngine;

public class ToolbarController : MonoBehaviour
{	
	public Camera cameraHUD;
	
	public enum TouchPhase { started, ended, moved }

	public Transform buttonAircraft;
	public Transform buttonMissionMap;
	public Transform buttonFacebook;
	public Transform buttonFly;
	public Transform buttonBuy;
	public Transform selectedOption;

	private Ray ray;
	private RaycastHit raycastHit;

	void Start ()
	{
	}
	
	void Update ()
	{
	}
	
	public void processTouch(TouchPhase touchPhase, Vector2 point)
	{
		ray = cameraHUD.ScreenPointToRay(point);
				
		if(Physics.Raycast(ray.origin, ray.direction,out raycastHit))
		{
			if(touchPhase == TouchPhase.ended)
			{				
				// Each matched button sets a MainMenuController status and places the marker at
				// that button's world position; a hit on any other transform does nothing.
				if(raycastHit.transform == buttonAircraft)
				{					
					MainMenuController.sharedInstance().setStatus(MainMenuController.MenuStatus.root);
					selectedOption.position = raycastHit.transform.position;
				}
				else if(raycastHit.transform == buttonMissionMap)
				{
					MainMenuController.sharedInstance().setStatus(MainMenuController.MenuStatus.missionmap);
					selectedOption.position = raycastHit.transform.position;
				}
				else if(raycastHit.transform == buttonFly)
				{
					MainMenuController.sharedInstance().setStatus(MainMenuController.MenuStatus.fly);
					selectedOption.position = raycastHit.transform.position;
				}
				else if(raycastHit.transform == buttonBuy)
				{
					MainMenuController.sharedInstance().setStatus(MainMenuController.MenuStatus.aircraft);
					selectedOption.position = raycastHit.transform.position;
				}
			}
		}
	}
	/// <summary>
	/// Moves the marker to the mission map button without setting a menu status.
	/// </summary>
	public void selectMissionMap(){
		selectedOption.position = buttonMissionMap.transform.position;
		
	}
}
