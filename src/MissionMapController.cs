/*
 * Runs the mission map screen: tapping an airport button picks an airport, and tapping a mission
 * label picks a mission within it. Start hides missionInfo, has missionLoader parse the missions
 * and selects currentAirport. Selecting an airport fills the labels with that airport's missions
 * in JSON order, ticks the completed ones, selects the first label, enlarges the chosen button and
 * slides the map. Selecting a label finds the mission by airport and short description and writes
 * its index into BotaoMissionManager.missaoSelecionada, which the main menu then flies or offers
 * for purchase.
 */
using UnityEngine;

public class MissionMapController : MonoBehaviour {
			
	public Camera cameraHUD;
	
	private Ray ray;
	private RaycastHit raycastHit;

	public int currentAirport;
	public Transform[] listOfAirportButtons;
	
	public MissionLoader missionLoader;
	
	/// <summary>
	/// The airport whose missions fill the labels; selectMission matches missions against it.
	/// </summary>
	private int lastAirportIndex;
	
	public Transform missionInfo;
	public TextMesh[] listOfLabelMissions;
	
	public GameObject[] listOfChecks;
	
	public Material selectedMaterial;
	public Material unselectedMaterial;	
	
	public Transform missionDescriptionPanel;
	public TextMesh labelMissionTitle;
	public TextMesh labelMissionDescription;
	
	public Transform missionMap;
	
	void Start () 
	{
		this.missionInfo.gameObject.SetActive(false);
		this.missionLoader.loadMissions();
		
		this.selectButton(this.currentAirport);
	}
	
	/// <summary>
	/// Labels and checks share indexes, so listOfChecks must be at least as long as
	/// listOfLabelMissions, and no airport may have more missions than there are labels. A check
	/// shows only when the completion key is 2; a value of 1 counts as unlocked but not completed.
	/// </summary>
	private void loadAirportMissionList(int index)
	{
		for(int i = 0; i < listOfLabelMissions.Length; i++){
			listOfLabelMissions[i].text = "";
			listOfChecks[i].SetActive(false);
		}

		int labelIndex = 0;
		for(int i = 0; i < missionLoader.listOfMissions.Length; i++){
			if(missionLoader.listOfMissions[i].airportIndex == index){
				this.listOfLabelMissions[labelIndex].text = missionLoader.listOfMissions[i].shortDescription;
				int complete = PlayerPrefs.GetInt(BotaoMissionManager.KEY_MISSION_COMPLETE + missionLoader.listOfMissions[i].index);
				if(complete == 2){
					this.listOfChecks[labelIndex].SetActive(true);
				}else{
					this.listOfChecks[labelIndex].SetActive(false);
				}
								
				labelIndex++;
			}
		}
		
		lastAirportIndex = index;
	}
	
	private void selectMission(int index)
	{
		// An empty label means no mission in that slot, so the highlight and missaoSelecionada
		// stay unchanged.
		if(listOfLabelMissions[index].text == ""){
			return;
		}
		
		for(int i = 0; i < listOfLabelMissions.Length; i++){
			listOfLabelMissions[i].renderer.material = this.unselectedMaterial;
		}
		
		listOfLabelMissions[index].renderer.material = this.selectedMaterial;
		

		// Lookup is by short description, so if two missions at one airport share a short
		// description, the later one in the list wins.
		for(int i = 0; i < missionLoader.listOfMissions.Length; i++){
			if(missionLoader.listOfMissions[i].airportIndex == lastAirportIndex){
				if(this.listOfLabelMissions[index].text.CompareTo(missionLoader.listOfMissions[i].shortDescription) == 0){
					this.labelMissionTitle.text = missionLoader.listOfMissions[i].title;
					this.labelMissionDescription.text = missionLoader.listOfMissions[i].description;
					BotaoMissionManager.missaoSelecionada = missionLoader.listOfMissions[i].index;
				}
			}
		}
	}
	
	/// <summary>
	/// Starts at -1 so the first selectButton call always runs, even for airport 0. Repeated taps
	/// on the current airport do nothing.
	/// </summary>
	int lastButtonIndex = -1;
	private void selectButton(int index)
	{
		if(index != lastButtonIndex){
			lastButtonIndex = index;
			
			this.loadAirportMissionList(index);
			this.selectMission(0);
			
			// Halts every running tween so that a fast second tap does not leave earlier scaling
			// or movement running.
			iTween.Stop();
			
			for(int i = 0; i < listOfAirportButtons.Length; i++){
				if(index == i){
					// After a 0.15 s delay, the chosen button grows to local scale 32 and the
					// others return to 16, each over 0.1 s.
					iTween.ScaleTo(listOfAirportButtons[i].gameObject, iTween.Hash( "delay", 0.15f, "x", 32, "y", 32, "z", 32, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.1f));
				}
				else{
					iTween.ScaleTo(listOfAirportButtons[i].gameObject, iTween.Hash("delay", 0.15f, "x", 16, "y", 16, "z", 16, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.1f));
				}
			}
		
			this.setMapPosition(index);
		}
	}
	
	/// <summary>
	/// Slides the map to a fixed local x for each airport over 0.15 s. Indexes above 5 leave the
	/// map where it is.
	/// </summary>
	private void setMapPosition(int index)
	{
		if (index == 0){
			iTween.MoveTo(this.missionMap.gameObject, iTween.Hash( "x", -45, "islocal", true, "time", 0.15f, "easetype", iTween.EaseType.linear));
		}else if (index == 1){
			iTween.MoveTo(this.missionMap.gameObject, iTween.Hash( "x", 140, "islocal", true, "time", 0.15f, "easetype", iTween.EaseType.linear));
		}else if (index == 2){
			iTween.MoveTo(this.missionMap.gameObject, iTween.Hash( "x", 172, "islocal", true, "time", 0.15f, "easetype", iTween.EaseType.linear));
		}else if (index == 3){
			iTween.MoveTo(this.missionMap.gameObject, iTween.Hash( "x", 70, "islocal", true, "time", 0.15f, "easetype", iTween.EaseType.linear));
		}else if (index == 4){
			iTween.MoveTo(this.missionMap.gameObject, iTween.Hash( "x", 140, "islocal", true, "time", 0.15f, "easetype", iTween.EaseType.linear));
		}else if (index == 5){
			iTween.MoveTo(this.missionMap.gameObject, iTween.Hash( "x", 15, "islocal", true, "time", 0.15f, "easetype", iTween.EaseType.linear));
		}
	}
	
	private void setInfoPanelPosition(int buttonIndex)
	{
	}
	
	/// <summary>
	/// Airport buttons are tested before mission labels. A hit that matches no earlier entry is
	/// compared against all six buttons and all ten labels, so both arrays must be at least that
	/// long.
	/// </summary>
	private void processTouch(Vector2 point)
    {
		ray = cameraHUD.ScreenPointToRay(point);
		if(Physics.Raycast(ray.origin, ray.direction, out raycastHit))
        {
			if(raycastHit.transform == listOfAirportButtons[0])
            {
				this.selectButton(0);
			}
            else if(raycastHit.transform == listOfAirportButtons[1])
            {
				this.selectButton(1);
			}
            else if(raycastHit.transform == listOfAirportButtons[2])
            {
				this.selectButton(2);
			}
            else if(raycastHit.transform == listOfAirportButtons[3])
            {
				this.selectButton(3);
			}
            else if(raycastHit.transform == listOfAirportButtons[4])
            {
				this.selectButton(4);
			}
            else if(raycastHit.transform == listOfAirportButtons[5])
            {
				this.selectButton(5);
			}
            else if(raycastHit.transform == listOfLabelMissions[0].transform)
            {
				this.selectMission(0);
			}
            else if(raycastHit.transform == listOfLabelMissions[1].transform)
            {
				this.selectMission(1);
			}
            else if(raycastHit.transform == listOfLabelMissions[2].transform)
            {
				this.selectMission(2);
			}
            else if(raycastHit.transform == listOfLabelMissions[3].transform)
            {
				this.selectMission(3);
			}
            else if(raycastHit.transform == listOfLabelMissions[4].transform)
            {
				this.selectMission(4);
			}
            else if(raycastHit.transform == listOfLabelMissions[5].transform)
            {
				this.selectMission(5);
			}
            else if(raycastHit.transform == listOfLabelMissions[6].transform)
            {
				this.selectMission(6);
			}
            else if(raycastHit.transform == listOfLabelMissions[7].transform)
            {
				this.selectMission(7);
			}
            else if(raycastHit.transform == listOfLabelMissions[8].transform)
            {
				this.selectMission(8);
			}
            else if(raycastHit.transform == listOfLabelMissions[9].transform)
            {
				this.selectMission(9);
			}
		}
	}

	/// <summary>
	/// Taps act on touch end. The Windows editor also takes this branch in Update, while other
	/// platforms act on a mouse press.
	/// </summary>
	private void touchMonitorMobile()
    {
		foreach (Touch touch in Input.touches)
        {
			if (touch.phase == TouchPhase.Ended)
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
