/*
 * Runs the main menu as a state machine over four screens (root, aircraft, missionmap, fly) and
 * switches between them behind a full-screen fade. setStatus stores the target screen and starts
 * faidOut, which repeats every 0.05 s. When the fader material reaches full opacity, faidOut
 * commits the new status, builds the matching screen and starts faidIn, which clears the fader and
 * unlocks input. While hudLocked is set, Update ignores taps, so the toolbar can't start another
 * switch mid-fade. Choosing to fly either loads the flight scene or, for a locked mission, starts
 * a purchase whose success callback unlocks a block of ten missions in PlayerPrefs.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {

	public enum MenuStatus{
		root,
		aircraft,
		missionmap,
		fly,
	}
    /// <summary>
    /// The constructor sets this and sharedInstance returns it, so other scripts reach the most
    /// recently constructed controller.
    /// </summary>
    private static MainMenuController instance;

	public AircraftSelection aircraftSelection;
	public GameObject missionMap;
	public ToolbarController toolbarController;
	public GameObject aircraftInfo;
	public ScrollbarController scrollbar;
	public ScrollbarController scrollbarColor;
	/// <summary>
	/// The screen now shown. It changes only when faidOut finishes or when unlockMissions sets it
	/// directly, so during a fade it still holds the old screen.
	/// </summary>
	public MenuStatus menuStatus;

	public GameObject soundTransitionFX;

	public Material faidder;
	/// <summary>
	/// Alpha added or removed per tick. With ticks every 0.05 s and the default 0.1, a fade from 0
	/// to 1 takes ten ticks, about half a second.
	/// </summary>
	public float fadingSpeed = 0.1f;
    /// <summary>
    /// Holds the target screen from the setStatus call until faidOut reaches full opacity.
    /// </summary>
    private MenuStatus nextMenuStatus;
    /// <summary>
    /// True from the first faidOut tick until faidIn brings alpha back to zero.
    /// </summary>
    private bool hudLocked;

	public GameObject manualRotationArea;
	public Transform selectedOption;

    private MainMenuController()
    {
        instance = this;
    }

    /// <summary>
    /// Product ids passed to the billing controller. flyMission picks one by the block of ten that
    /// holds the selected mission.
    /// </summary>
    public static string PURCHASE_MISSIONS_CESSNA = "com.jalderex.fsxtreme.unlockceznalevels.paid";
    public static string PURCHASE_MISSIONS_A380 = "com.jalderex.fsxtreme.unlockarbush380levels.paid";
    public static string PURCHASE_MISSIONS_BOEING_747 = "com.jalderex.fsxtreme.unlockb0747levels.paid";
    public static string PURCHASE_MISSIONS_BOEING_767 = "com.jalderex.fsxtreme.unlockb0767levels.paid";
    public static string PURCHASE_MISSIONS_LEARJET_45 = "com.jalderex.fsxtreme.unlocklj450levels.paid";

    /// <summary>
    /// The aircraft last returned by aircraftSelection.showAircraft, or taken from the
    /// SELECTED_AIRCRAFT preference in hideSelectAircraft.
    /// </summary>
    AircraftSelection.AircraftType currentAircraft;
    public static MainMenuController sharedInstance()
    {
        return instance;
    }

    private void showMainOptions()
	{
		Instantiate(soundTransitionFX, Vector3.zero, Quaternion.identity);
		hideMissionMap();
		hideSelectAircraft();

		// The selection marker is moved onto the aircraft toolbar button before the toolbar is
		// shown again.
		selectedOption.position = toolbarController.buttonAircraft.position;
		
		toolbarController.gameObject.SetActive(true);
	}
	
	private void showSelectAircraft()
	{
		Instantiate(soundTransitionFX, Vector3.zero, Quaternion.identity);
		hideMissionMap();

		aircraftInfo.SetActive(true);
		scrollbar.gameObject.SetActive(true);

        toolbarController.gameObject.SetActive(false);
        // The result is kept so that hideSelectAircraft can compare it with the saved choice.
        currentAircraft = aircraftSelection.showAircraft();
    }
	
	/// <summary>
	/// Set true when the aircraft screen opens and false once the map has applied its missions.
	/// flyMission reapplies missions only while this is true.
	/// </summary>
	private bool lostAboutMissions;
	/// <summary>
	/// False from Start until the player opens the aircraft or mission screen. While it is false,
	/// flyMission replays the LAST_MISSION preference instead of the current map selection.
	/// </summary>
	private bool userChooseMission;
	
	private void showMissionMap()
	{
		Instantiate(soundTransitionFX, Vector3.zero, Quaternion.identity);
		hideSelectAircraft();

		missionMap.SetActive(true);
		MissionMapManager missionmapManager = (MissionMapManager)missionMap.GetComponent("MissionMapManager");
		missionmapManager.aplicarMissioes();
        // The manual rotation area stays off while the map is up; hideMissionMap turns it back on.
        manualRotationArea.SetActive(false);
    }
	
	private void hideMissionMap()
	{
		manualRotationArea.SetActive(true);
		missionMap.SetActive(false);
	}
	
	private void hideSelectAircraft()
	{
		aircraftInfo.SetActive(false);
		scrollbar.gameObject.SetActive(false);
		scrollbarColor.gameObject.SetActive(false);

        // A stored value other than none replaces currentAircraft, so a choice saved elsewhere
        // wins over the one from showAircraft. Either way, the selection is reapplied below.
        AircraftSelection.AircraftType tempAircraft = (AircraftSelection.AircraftType) PlayerPrefs.GetInt("SELECTED_AIRCRAFT");
        if (tempAircraft != AircraftSelection.AircraftType.none && tempAircraft != currentAircraft)
        {
            currentAircraft = tempAircraft;
        }

        aircraftSelection.setSelectedAircraft(currentAircraft);
        aircraftSelection.selectAircraft();
    }
	
	/// <summary>
	/// Invoked repeatedly, one step per tick. Once alpha reaches 1, it is clamped, the repetition
	/// stops, nextMenuStatus is committed and the new screen is built while hidden, then faidIn
	/// starts. Example: alpha 0.95 plus 0.1 gives 1.05, which is clamped to 1.
	/// </summary>
	public void faidOut()
	{
		hudLocked = true;
		float newAlpha = this.faidder.color.a + fadingSpeed;
		this.faidder.color = new Color(0, 0, 0, newAlpha);
		
		if(this.faidder.color.a >= 1)
		{
			this.faidder.color = new Color(0, 0, 0, 1);
			this.CancelInvoke("faidOut");
			menuStatus = nextMenuStatus;
			
			if(menuStatus == MenuStatus.aircraft)
			{
                lostAboutMissions = true;
				userChooseMission = true;
				showSelectAircraft();
			}
			else if(menuStatus == MenuStatus.root)
			{			
				showMainOptions();
			}
			else if(menuStatus == MenuStatus.missionmap)
			{
				showMissionMap();
				// The flags are set after showMissionMap has applied missions, so flyMission does
				// not apply them a second time.
				lostAboutMissions = false;
				userChooseMission = true;
			}
			else if(menuStatus == MenuStatus.fly)
            {
				flyMission();
			}
			
			// Starts even after flyMission, which may have begun a scene load or a purchase.
			this.InvokeRepeating("faidIn", 0, 0.05f);
		}
	}
	
	/// <summary>
	/// Mirrors faidOut. It lowers alpha each tick, clamps at 0, stops repeating and clears
	/// hudLocked so Update reads input again.
	/// </summary>
	public void faidIn()
	{
		float newAlpha = this.faidder.color.a - fadingSpeed;
		this.faidder.color = new Color(0, 0, 0, newAlpha);
		
		if(this.faidder.color.a <= 0)
		{
			this.faidder.color = new Color(0, 0, 0, 0);
			this.CancelInvoke("faidIn");
			hudLocked = false;
		}
	}
	
	/// <summary>
	/// The passed value only goes into nextMenuStatus; the screen actually changes later, when
	/// faidOut reaches full opacity. A request for the screen already shown does nothing.
	/// </summary>
	public void setStatus(MenuStatus menuStatus)
    {
		if(this.menuStatus != menuStatus)
        {
			this.nextMenuStatus = menuStatus;
			this.InvokeRepeating("faidOut", 0, 0.05f);
		}
	}
	
	/// <summary>
	/// Shows ads, then restores state from PlayerPrefs. A TELA_MENU value of 2 is reset to 0 and
	/// opens the mission map through the fade. A LAST_PLANE value other than 0 or 1 becomes the
	/// selected aircraft.
	/// </summary>
	void Start () 
    {
		aircraftSelection.selectAircraft();
		AdMobUIManager.sharedInstace().showInterstital();

        AdMobUIManager.sharedInstace().placement = AdMobAdPlacement.Bottom;
		AdMobUIManager.sharedInstace().createBanner();
        AdMobUIManager.sharedInstace().showBanner();

		lostAboutMissions = true;

		if(PlayerPrefs.GetInt("TELA_MENU") == 2){
			PlayerPrefs.SetInt("TELA_MENU",0);
			setStatus(MenuStatus.missionmap);
			toolbarController.selectMissionMap();
		}
		// setStatus only schedules the fade, so when the map opens later, faidOut still sets this
		// flag back to true.
		userChooseMission = false;
		int air = PlayerPrefs.GetInt("LAST_PLANE");
		if(air !=0 && air != 1)
		{
			AircraftSelection.aviaoSelecionado = air;
			aircraftSelection.setSelectedAircraft((AircraftSelection.AircraftType)air);
		}
	}

    /// <summary>
    /// Only touches in the ended phase reach the toolbar, so a tap acts on release. The Windows
    /// editor also takes this branch in Update.
    /// </summary>
    private void touchMonitorMobile()
    {
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Ended)
            {
                toolbarController.processTouch(ToolbarController.TouchPhase.ended, touch.position);
            }
        }
    }
	
	/// <summary>
	/// A mouse press is passed on as a touch end, so on this path a click acts on press.
	/// </summary>
	private void touchMonitorDefault()
	{
		if(Input.GetMouseButtonDown(0))
		{
			toolbarController.processTouch(ToolbarController.TouchPhase.ended, Input.mousePosition);
		}
	}
	
	void Update () 
    {
		if(!this.hudLocked)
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
	
	/// <summary>
	/// From the aircraft screen or the mission map, goes back to root through the fade. At root, it
	/// quits. In the fly state, it does nothing.
	/// </summary>
	public void backButtonClicked()
	{
		if(this.menuStatus == MenuStatus.root)
        {
			Application.Quit();
		}
		else if(this.menuStatus == MenuStatus.aircraft)
        {
			this.setStatus(MenuStatus.root);
		}
		else if(this.menuStatus == MenuStatus.missionmap)
        {
			this.setStatus(MenuStatus.root);
		}
	}
	
	/// <summary>
	/// Has three outcomes. With no player choice, it flies the LAST_MISSION preference. Otherwise,
	/// the mission's completion key decides: a value of 1 or 2 flies, and any other value requests
	/// the product for the mission's block of ten. Example: mission 23 with key 0 falls in 20 to 29
	/// and requests the third product id. Indexes outside 0 to 49 neither fly nor buy.
	/// </summary>
	private void flyMission()
	{
		if(!userChooseMission)
		{	
			BotaoMissionManager.missaoSelecionada = PlayerPrefs.GetInt("LAST_MISSION");
			fly();
		}
		else
		{
			if(lostAboutMissions)
			{
				MissionMapManager missionmapManager = (MissionMapManager)missionMap.GetComponent("MissionMapManager");
				missionmapManager.aplicarMissioes();
			}
			int unlocked = PlayerPrefs.GetInt(BotaoMissionManager.KEY_MISSION_COMPLETE + BotaoMissionManager.missaoSelecionada);
			if(unlocked == 1 || unlocked == 2)
			{
				fly();
			}
			else{
				if((BotaoMissionManager.missaoSelecionada >= 0) & (BotaoMissionManager.missaoSelecionada < 10)){
					InAppBillingController.sharedInstance().buyProductWithId (PURCHASE_MISSIONS_CESSNA, gameObject, "billingFinishedCezna", "billingFailed", "billingFailed");	
				}else
				if((BotaoMissionManager.missaoSelecionada >= 10) & (BotaoMissionManager.missaoSelecionada < 20)){
					InAppBillingController.sharedInstance().buyProductWithId (PURCHASE_MISSIONS_BOEING_747, gameObject, "billingFinishedB0747", "billingFailed", "billingFailed");
				}else
				if((BotaoMissionManager.missaoSelecionada >= 20) & (BotaoMissionManager.missaoSelecionada < 30)){
					InAppBillingController.sharedInstance().buyProductWithId (PURCHASE_MISSIONS_BOEING_767, gameObject, "billingFinishedB0767", "billingFailed", "billingFailed");
				}else
				if((BotaoMissionManager.missaoSelecionada >= 30) & (BotaoMissionManager.missaoSelecionada < 40)){
					InAppBillingController.sharedInstance().buyProductWithId (PURCHASE_MISSIONS_A380, gameObject, "billingFinishedH380", "billingFailed", "billingFailed");
				}else
				if((BotaoMissionManager.missaoSelecionada >= 40) & (BotaoMissionManager.missaoSelecionada < 50)){
					InAppBillingController.sharedInstance().buyProductWithId (PURCHASE_MISSIONS_LEARJET_45, gameObject, "billingFinishedLj450", "billingFailed", "billingFailed");
				}
			}
		}
		
	}

	void fly()
	{
		// LAST_MISSION and LAST_PLANE are saved here and read back by flyMission and Start.
		PlayerPrefs.SetInt("LAST_MISSION", BotaoMissionManager.missaoSelecionada);
		PlayerPrefs.SetInt("LAST_PLANE", AircraftSelection.aviaoSelecionado);
		
		PlayerPrefs.SetInt ("Mission", BotaoMissionManager.missaoSelecionada);
		LoadingScene.SceneToLoad = "FlightSim";
		Application.LoadLevel("LoadingScene");
	}


	
    /// <summary>
    /// Named as both the failure and the cancel callback in every purchase request. It only logs.
    /// </summary>
    public void billingFailed()
    {
        Debug.LogWarning("billingFailed");
    }

    /// <summary>
    /// Each success callback unlocks the same block of ten that flyMission used to choose the
    /// product.
    /// </summary>
    public void billingFinishedCezna()
    {
        this.unlockMissions(AircraftSelection.AircraftType.c172);
    }

    public void billingFinishedB0747()
    {
        this.unlockMissions(AircraftSelection.AircraftType.b747);
    }

    public void billingFinishedB0767()
    {
        this.unlockMissions(AircraftSelection.AircraftType.b767);
    }

    public void billingFinishedH380()
    {
        this.unlockMissions(AircraftSelection.AircraftType.a340);
    }

    public void billingFinishedLj450()
    {
        this.unlockMissions(AircraftSelection.AircraftType.lj45);
    }

    /// <summary>
    /// Writes 1 only where a key in startIndex to startIndex+9 reads 0, so a mission stored as 2
    /// keeps that value. Example: startIndex 10 covers KEY_MISSION_COMPLETE+10 through +19.
    /// </summary>
    private void performUnlock(int startIndex)
    {
        for (int i = startIndex; i < startIndex + 10; i++)
        {
            int unlocked = PlayerPrefs.GetInt(BotaoMissionManager.KEY_MISSION_COMPLETE + i);
            if (unlocked == 0)
            {
                PlayerPrefs.SetInt(BotaoMissionManager.KEY_MISSION_COMPLETE + i, 1);
            }
        }
    }

    private void unlockMissions(AircraftSelection.AircraftType aircraftType)
    {
        // An aircraft type outside these five cases unlocks nothing, but the buttons and status
        // below are still refreshed.
        switch (aircraftType)
        {
            case AircraftSelection.AircraftType.c172:
                this.performUnlock(0);
                break;
            case AircraftSelection.AircraftType.b747:
                this.performUnlock(10);
                break;
            case AircraftSelection.AircraftType.b767:
                this.performUnlock(20);
                break;
            case AircraftSelection.AircraftType.a340:
                this.performUnlock(30);
                break;
            case AircraftSelection.AircraftType.lj45:
                this.performUnlock(40);
                break;
        }

        // Each object tagged Mission redraws its materials from the new preference values.
        GameObject[] missions = GameObject.FindGameObjectsWithTag("Mission");

        foreach (GameObject mission in missions)
        {
            BotaoMissionManager botaoMissionManager = (BotaoMissionManager)mission.GetComponent("BotaoMissionManager");
            botaoMissionManager.changeMaterials();
        }

        // The status is set directly, without a fade, and the toolbar highlights the map button.
        this.menuStatus = MenuStatus.missionmap;
        this.toolbarController.selectMissionMap();
    }
}
