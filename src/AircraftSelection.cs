/*
 * Drives the aircraft selection screen. setSelectedAircraft stores a type, and selectAircraft
 * fades the faidder material to black. At full opacity, showAircraft activates the matching model
 * and resets the rotation camera. It also refreshes the stat bars, scrolls the list and passes the
 * price and ownership check to AircraftPurchaseController. A fade back in then begins. The public
 * static aviaoSelecionado holds the chosen type's integer value, readable without an instance.
 */
using UnityEngine;

public class AircraftSelection : MonoBehaviour {
	
	/// <summary>
	/// These values are stored as integers in PlayerPrefs and aviaoSelecionado, so renumbering them
	/// changes the meaning of saved data.
	/// </summary>
	public enum AircraftType
	{
		none = 0,
		c172 = 1,
		b747 = 2,
		a340 = 3,
		b767 = 4,
		lj45 = 5
	}
	
	
	public static int aviaoSelecionado = 0;
	public TextMesh labelAircraftName;
	
	public GameObject c172;
	public GameObject b747;
	public GameObject a340;
	public GameObject b767;
	public GameObject lj45;
	
	public AircraftCamera cameraC172;
	public AircraftCamera cameraB747;
	public AircraftCamera cameraA340;
	public AircraftCamera cameraB767;
	public AircraftCamera cameraLJ45;
	
	public ProgressBarController progressBarEngine;
	public ProgressBarController progressBarWeight;
	public ProgressBarController progressBarWingArea;
	public ProgressBarController progressBarCruiseSpeed;
	
	public ScrollbarController scrollbarController;
	
	/// <summary>
	/// Its alpha moves by fadingSpeed every 0.05 s. With 0.1, a fade from 0 takes ten steps, about
	/// half a second.
	/// </summary>
	public Material faidder;
	public float fadingSpeed = 0.1f;
	
	public ManualRotation manualRotation;
	
	AircraftType selectedAircraft;
	
	public void setSelectedAircraft(AircraftType selectedAircraft)
	{
		this.selectedAircraft = selectedAircraft;
	}
	
	public void selectAircraft()
	{
		
		// With nothing chosen, selectAircraft falls back to the free c172.
		if(selectedAircraft == AircraftType.none)
		{
			selectedAircraft =AircraftType.c172;
		}
		
		aviaoSelecionado = (int)selectedAircraft;//1 ->cezna.
		// Repeats with no initial delay until faidOut cancels itself; each call schedules its own
		// repeat.
		InvokeRepeating("faidOut",0,0.05f);
		
	}
	
	private void updateAircraftInfoBars()
	{
		
		switch (selectedAircraft) {
			
		case AircraftType.b747:
			
			// Every type uses the same maxima, so the bars compare aircraft on one scale. For
			// example, a mass of 184000 fills the weight bar halfway against 368000.
			progressBarEngine.maxValue = 400.0f;
			progressBarEngine.currentValue = GAME_CONFIG.TRUST_ENGINE_BOEING_747;
			
			progressBarWeight.maxValue = 368000.0f;
			progressBarWeight.currentValue = GAME_CONFIG.MASS_BOEING_747;
			
			progressBarWingArea.maxValue = 550.0f;
			progressBarWingArea.currentValue = GAME_CONFIG.WING_AREA_BOEING_747;
			
			progressBarCruiseSpeed.maxValue = 988.0f;
			progressBarCruiseSpeed.currentValue = GAME_CONFIG.SPEED_MAX_BOEING_747;
			
			break;
			
		case AircraftType.a340:
			
			progressBarEngine.maxValue = 400.0f;
			progressBarEngine.currentValue = GAME_CONFIG.TRUST_ENGINE_A_340;
			
			progressBarWeight.maxValue = 368000.0f;
			progressBarWeight.currentValue = GAME_CONFIG.MASS_A_340;
			
			progressBarWingArea.maxValue = 550.0f;
			progressBarWingArea.currentValue = GAME_CONFIG.WING_AREA_A_340;
			
			progressBarCruiseSpeed.maxValue = 988.0f;
			progressBarCruiseSpeed.currentValue = GAME_CONFIG.SPEED_MAX_A_340;
			
			break;
			
		case AircraftType.b767:
			
			progressBarEngine.maxValue = 400.0f;
			progressBarEngine.currentValue = GAME_CONFIG.TRUST_ENGINE_BOEING_767;
			
			progressBarWeight.maxValue = 368000.0f;
			progressBarWeight.currentValue = GAME_CONFIG.MASS_BOEING_767;
			
			progressBarWingArea.maxValue = 550.0f;
			progressBarWingArea.currentValue = GAME_CONFIG.WING_AREA_BOEING_767;
			
			progressBarCruiseSpeed.maxValue = 988.0f;
			progressBarCruiseSpeed.currentValue = GAME_CONFIG.SPEED_MAX_BOEING_767;
			
			break;
			
		case AircraftType.lj45:
			
			progressBarEngine.maxValue = 400.0f;
			progressBarEngine.currentValue = GAME_CONFIG.TRUST_ENGINE_LEARJET_45;
			
			progressBarWeight.maxValue = 368000.0f;
			progressBarWeight.currentValue = GAME_CONFIG.MASS_LEARJET_45;
			
			progressBarWingArea.maxValue = 550.0f;
			progressBarWingArea.currentValue = GAME_CONFIG.WING_AREA_LEARJET_45;
			
			progressBarCruiseSpeed.maxValue = 988.0f;
			progressBarCruiseSpeed.currentValue = GAME_CONFIG.SPEED_MAX_LEARJET_45;
			
			break;
			
		// Covers c172 and also none.
		default:
			
			progressBarEngine.maxValue = 400.0f;
			progressBarEngine.currentValue = GAME_CONFIG.TRUST_ENGINE_CESSNA_172;
			
			progressBarWeight.maxValue = 368000.0f;
			progressBarWeight.currentValue = GAME_CONFIG.MASS_CESSNA_172;
			
			progressBarWingArea.maxValue = 550.0f;
			progressBarWingArea.currentValue = GAME_CONFIG.WING_AREA_CESSNA_172;
			
			progressBarCruiseSpeed.maxValue = 988.0f;
			progressBarCruiseSpeed.currentValue = GAME_CONFIG.SPEED_MAX_CESSNA_172;
			
			break;
			
        }
		
		progressBarEngine.updatePosition();
		progressBarWeight.updatePosition();
		progressBarWingArea.updatePosition();
		progressBarCruiseSpeed.updatePosition();
		
	}
	
	public AircraftType showAircraft()
	{
		
		// Every model is hidden first, so exactly one remains active after the switch.
		c172.SetActive(false);
		b747.SetActive(false);
		a340.SetActive(false);
		b767.SetActive(false);
		lj45.SetActive(false);
		
		string productPrice = string.Empty;
		int index = 0;
		// index is the list slot for scrollbarController: c172 0, b747 1, a340 2, b767 3, lj45 4.
		// This differs from the enum numbering, where a340 is 3.
		switch (selectedAircraft) {
			
		case AircraftType.b747:
			
			index = 1;
			productPrice = "USD 3.99";
			
			labelAircraftName.text = "Boing 0747";
			b747.SetActive(true);
			manualRotation.reset(cameraB747);
			break;
			
		case AircraftType.a340:
			
			index = 2;
			productPrice = "USD 4.99";
			
			labelAircraftName.text = "Arbus H380";
			a340.SetActive(true);
			manualRotation.reset(cameraA340);
			break;
			
		case AircraftType.b767:
			
			index = 3;
			
			productPrice = "USD 1.99";
			
			labelAircraftName.text = "Boing 0767";
			b767.SetActive(true);
			manualRotation.reset(cameraB767);
			break;
			
		case AircraftType.lj45:
			
			index = 4;
			
			productPrice = "USD 2.99";
			
			labelAircraftName.text = "Leerjet 450";
			lj45.SetActive(true);
			manualRotation.reset(cameraLJ45);
			break;
			
		default:
			
			index = 0;
			
            productPrice = "FREE";
			
			
			labelAircraftName.text = "Cezna 1082";
			c172.SetActive(true);
			manualRotation.reset(cameraC172);
			
			break;
			
        }
		
		updateAircraftInfoBars();
		
		
		scrollbarController.moveToIndex(index);
		
		// Needs an AircraftPurchaseController that has already run Awake. showBuyInfo also saves
		// the selection when the aircraft is owned.
		AircraftPurchaseController.sharedInstace().updateLabelAircraftPrice(productPrice);
		
		AircraftPurchaseController.sharedInstace().showBuyInfo(selectedAircraft);
		
		return selectedAircraft;
		
	}
	
	public void faidOut()
	{
		
		// Alpha is read back from the material each step, so the fade starts from whatever alpha
		// is there. Overshoot is clamped below, for example 0.95 + 0.1 = 1.05 becomes 1.
		float newAlpha = faidder.color.a + fadingSpeed;
		faidder.color = new Color(0f,0f,0f,newAlpha);
		
		if(faidder.color.a >= 1f)
		{
			faidder.color = new Color(0f,0f,0f,1f);
			CancelInvoke("faidOut");
			// The model swap happens while the screen is fully black, and the fade in starts only
			// after it.
			showAircraft();
			InvokeRepeating("faidIn",0f,0.05f);
            
		}
		
	}
	
	public void faidIn()
	{
		
		// Mirrors faidOut, clamping at 0 and stopping its own repeat.
		float newAlpha = faidder.color.a - fadingSpeed;
		faidder.color = new Color(0f,0f,0f,newAlpha);
		
		if(faidder.color.a <= 0f)
		{
			faidder.color = new Color(0f,0f,0f,0f);
			CancelInvoke("faidIn");
		}
		
	}
	
}
