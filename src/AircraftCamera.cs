using UnityEngine;

public class AircraftCamera : MonoBehaviour {
	
	public Transform pivot;
	public float maxY, minY;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
        // Re-aimed every frame so the camera keeps facing the pivot however either one moves.
        transform.LookAt(pivot);
        
	}
}
