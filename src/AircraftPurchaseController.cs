/*
 * Tracks which aircraft the player owns and buys locked ones. Ownership is kept in PlayerPrefs
 * under "OWN" plus the AircraftType name, set to 1. The c172 is always owned. AircraftSelection
 * calls showBuyInfo through the static instance each time it shows an aircraft. A touch or click
 * on the buy button, raycast from the HUD camera, starts a purchase of the product mapped from
 * that aircraft. The billing controller then calls billingFinished by name, which marks the
 * product owned and refreshes the panel.
 */
using UnityEngine;
using System;
using CloudSystem.Runtime;

public class AircraftPurchaseController : MonoBehaviour {
	
	public static string PURCHASE_BOEING_747 = "com.jalderex.fsxtreme.boing0747.paid";
	public static string PURCHASE_BOEING_767 = "com.jalderex.fsxtreme.boing0767.paid";
	public static string PURCHASE_AIRBUS_A380 = "com.jalderex.fsxtreme.arbush380.paid";
	public static string PURCHASE_LEARJET_45 = "com.jalderex.fsxtreme.leerjet450.paid";
	
	/// <summary>
	/// This is set in Awake, so sharedInstace returns null until this component has awakened.
	/// </summary>
	private static AircraftPurchaseController instance;
	
	public Camera cameraHUD;
	public GameObject buyInfo;
	public Transform buttonBuyAircraft;
	public TextMesh labelAircraftPrice;
	
	private Ray ray;
	private RaycastHit raycastHit;
	private AircraftSelection.AircraftType selectedAircraft;
	
	void Awake()
	{
		instance = this;

		
		// For this store setting, all four paid aircraft are marked owned at startup, so their buy
		// panel is not shown.
		if(PublishManager.getStore() == PublishManager.Store.PublishedByMe)
		{
			PlayerPrefs.SetInt("OWN"+AircraftSelection.AircraftType.a340.ToString(),1);
			PlayerPrefs.SetInt("OWN"+AircraftSelection.AircraftType.b747.ToString(),1);
			PlayerPrefs.SetInt("OWN"+AircraftSelection.AircraftType.b767.ToString(),1);
			PlayerPrefs.SetInt("OWN"+AircraftSelection.AircraftType.lj45.ToString(),1);
		}
		
	}
	
	public static AircraftPurchaseController sharedInstace()
	{
		return instance;
	}
	
	public void showBuyInfo(AircraftSelection.AircraftType selectedAircraft)
	{
		
		this.selectedAircraft = selectedAircraft;
		
		if(ownAircraft(selectedAircraft))
		{
			buyInfo.SetActive(false);
			// Only an owned aircraft is saved as the selection, as the enum's integer value; for
			// example, lj45 is stored as 5.
			PlayerPrefs.SetInt("SELECTED_AIRCRAFT",(int)selectedAircraft);
		}
		else
		{
			buyInfo.SetActive(true);
		}
	}
	
	public bool ownAircraft(AircraftSelection.AircraftType aircraftType)
	{
		if(aircraftType == AircraftSelection.AircraftType.c172)
		{
			return true;
		}
		else
		{
			// A missing key reads as 0, so an aircraft that was never bought counts as not owned.
			return (PlayerPrefs.GetInt("OWN"+aircraftType.ToString())==1) ;
		}
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void updateLabelAircraftPrice(string price)
	{
		labelAircraftPrice.text = price;
	}
	
	public void billingFinished(string productID)
	{
		
		// The A380 product unlocks the a340 type, matching the pairing used when buying in
		// processTouch.
		if(productID.CompareTo(PURCHASE_AIRBUS_A380)==0)
		{
			PlayerPrefs.SetInt("OWN"+AircraftSelection.AircraftType.a340.ToString(),1);
		}
		else if(productID.CompareTo(PURCHASE_BOEING_747)==0)
		{
			PlayerPrefs.SetInt("OWN"+AircraftSelection.AircraftType.b747.ToString(),1);
		}
		else if(productID.CompareTo(PURCHASE_BOEING_767)==0)
		{
			PlayerPrefs.SetInt("OWN"+AircraftSelection.AircraftType.b767.ToString(),1);
		}
		else if(productID.CompareTo(PURCHASE_LEARJET_45)==0)
		{
			PlayerPrefs.SetInt("OWN"+AircraftSelection.AircraftType.lj45.ToString(),1);
		}
		
		// Re-checks the aircraft still on screen. A successful purchase then hides the buy panel
		// and saves that aircraft as selected. An unrecognised product ID leaves the panel as it
		// was.
		showBuyInfo(selectedAircraft);
		
	}
	
	public void billingFailed()
	{
		Debug.LogWarning("billingFailed");
	}
	
	/// <summary>
	/// Returns true whenever the buy button is hit, even if no purchase starts (c172 and none leave
	/// productID empty), so the touch loop stops scanning.
	/// </summary>
	public bool processTouch(Vector2 point)
	{
		
		ray = cameraHUD.ScreenPointToRay(point);
		
		if(Physics.Raycast(ray.origin,ray.direction,out raycastHit))
		{
			if(raycastHit.transform == buttonBuyAircraft)
			{
				
				string productID = string.Empty;
				
				switch (selectedAircraft) {
					
				case AircraftSelection.AircraftType.a340:
				
					productID = PURCHASE_AIRBUS_A380;
					break;
					
				case AircraftSelection.AircraftType.b747:
				
					productID = PURCHASE_BOEING_747;
					break;
					
				case AircraftSelection.AircraftType.b767:
					productID = PURCHASE_BOEING_767;
					break;
					
				case AircraftSelection.AircraftType.lj45:
					productID = PURCHASE_LEARJET_45;
					break;
					
				}
				
				// The callbacks are method names on this gameObject; the last two both point to
				// billingFailed.
				if(productID.Length > 0)
				{	InAppBillingController.sharedInstance().buyProductWithId(productID,	gameObject, "billingFinished","billingFailed","billingFailed");
				}
				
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
		// Only touches that begin this frame count, and the scan stops at the first one on the buy
		// button, so one frame starts at most one purchase.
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
		// The Windows editor is grouped with the mobile platforms and reads Input.touches instead
		// of the mouse.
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
