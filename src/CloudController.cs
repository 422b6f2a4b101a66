/*
 * Hides the assigned clouds object once, when the component starts.
 */
using UnityEngine;
public class CloudController : MonoBehaviour {
	public GameObject clouds;
	
	void Start () {
		clouds.SetActive(false);
	}
}
