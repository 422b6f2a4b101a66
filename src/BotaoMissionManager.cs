using UnityEngine;

/// <summary>
/// A mission's button on the map. The state of mission n is saved under KEY_MISSION_COMPLETE + n: 0
/// locked, 1 open, 2 completed.
/// </summary>
public class BotaoMissionManager : MonoBehaviour {

	public static int missaoSelecionada = 0;
	public static string KEY_MISSION_COMPLETE = "MissionComplete";

	public int missao;
	public Material materialBloqueada;
	public Material materialAberta;
	public Material materialCompleta;

	public void changeMaterials()
	{
		int estado = PlayerPrefs.GetInt(KEY_MISSION_COMPLETE + missao);
		if(estado == 2)
		{
			renderer.material = materialCompleta;
		}
		else if(estado == 1)
		{
			renderer.material = materialAberta;
		}
		else
		{
			renderer.material = materialBloqueada;
		}
	}
}
