using UnityEngine;

/// <summary>
/// Puts the saved mission state on the map: the first mission of each block of ten opens once its
/// aircraft is owned.
/// </summary>
public class MissionMapManager : MonoBehaviour {

	private AircraftSelection.AircraftType[] avioesPorBloco = {
		AircraftSelection.AircraftType.c172,
		AircraftSelection.AircraftType.b747,
		AircraftSelection.AircraftType.b767,
		AircraftSelection.AircraftType.a340,
		AircraftSelection.AircraftType.lj45
	};

	public void aplicarMissioes()
	{
		for(int i = 0; i < avioesPorBloco.Length; i++)
		{
			string chave = BotaoMissionManager.KEY_MISSION_COMPLETE + (i*10);
			if(AircraftPurchaseController.sharedInstace().ownAircraft(avioesPorBloco[i]) && PlayerPrefs.GetInt(chave) == 0)
			{
				PlayerPrefs.SetInt(chave, 1);
			}
		}

		foreach(GameObject mission in GameObject.FindGameObjectsWithTag("Mission"))
		{
			((BotaoMissionManager)mission.GetComponent("BotaoMissionManager")).changeMaterials();
		}
	}
}
