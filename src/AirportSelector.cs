/*
 * Raycasts from the HUD camera at each ended touch or each left click. It compares the hit
 * transform with the airport buttons in list order.
 */
using UnityEngine;

public class AirportSelector : MonoBehaviour {
	
	public Camera cameraHUD;
	public Transform[] listOfAirportButtons;
	
	private Ray ray;
	private RaycastHit raycastHit;
	
	// Use this for initialization
	void Start () {
	
	}
	
	private void processTouch(Vector2 point)
	{
		ray = cameraHUD.ScreenPointToRay(point);
		
		if(Physics.Raycast(ray.origin,ray.direction,out raycastHit))
		{
			// Entries are read in turn up to index 5 until one matches, so a list shorter than six
			// throws when earlier entries don't match.
			if(raycastHit.transform == listOfAirportButtons[0])
			{
				
			}
			else if(raycastHit.transform == listOfAirportButtons[1])
			{
				
			}
			else if(raycastHit.transform == listOfAirportButtons[2])
			{
				
			}
			else if(raycastHit.transform == listOfAirportButtons[3])
			{
				
			}
			else if(raycastHit.transform == listOfAirportButtons[4])
			{
				
			}
			else if(raycastHit.transform == listOfAirportButtons[5])
			{
				
			}
		}
	}
	
	private void touchMonitorMobile()
	{
		foreach (var touch in Input.touches) 
		{			
			// Airports react on touch end, and every ended touch in the frame is processed;
			// nothing breaks the loop.
			if(touch.phase == TouchPhase.Ended)
			{
				processTouch(touch.position);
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
	
	// Update is called once per frame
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
