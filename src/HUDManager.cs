/*
 * Switches every object in objetosHUD on or off together.
 */
using UnityEngine;

public class HUDManager : MonoBehaviour {
	public GameObject[] objetosHUD;

	public void setObjectsActive(bool ativo){
		foreach(GameObject objeto in objetosHUD){
			objeto.SetActive(ativo);
		}
	}
}
