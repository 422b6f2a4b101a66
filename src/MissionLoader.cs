/*
 * Reads mission definitions from a JSON text asset into listOfMissions, one Mission per entry in
 * the Missions array of the first element under List of Missions.
 */
using UnityEngine;
using System.Collections.Generic;
using Boomlagoon.JSON;

public class Mission
{
	public int index;
	public int airportIndex;
	public string title;
	public string shortDescription;
	public string description;
}

public class MissionLoader : MonoBehaviour {

	public TextAsset strJSON;
	
	public Mission[] listOfMissions;
	
	public void loadMissions()
	{	
		JSONObject jsonObject =  JSONObject.Parse(this.strJSON.text);
		
		JSONArray jsonMissionList = jsonObject.GetArray("List of Missions");
		JSONObject missionInfo = jsonMissionList[0].Obj;
		
		JSONArray jsonMissionArray = missionInfo.GetArray("Missions");
		
		// The array is rebuilt on every call and sized to the number of JSON entries. Numeric
		// fields are truncated to int.
		listOfMissions = new Mission[jsonMissionArray.Length];
		
		for(int i = 0; i < jsonMissionArray.Length; i++){
			
			Mission tempMission = new Mission();
		
			tempMission.index = (int)jsonMissionArray[i].Obj.GetNumber("Index");
			tempMission.airportIndex = (int)jsonMissionArray[i].Obj.GetNumber("Airport Index");
			tempMission.title = jsonMissionArray[i].Obj.GetString("Title");
			tempMission.shortDescription = jsonMissionArray[i].Obj.GetString("Short Description");
			tempMission.description = jsonMissionArray[i].Obj.GetString("Description");
			
			listOfMissions[i] = tempMission;
		}
	}
}
