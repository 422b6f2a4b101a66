/*
 * Drives two AudioSources on this object from MoveAirplane, using the first as the engine and the
 * second as the wind. Engine pitch and volume follow the throttle fraction, and wind volume
 * follows speed.
 */
using UnityEngine;

public class AirplaneAudio : MonoBehaviour {

	private MoveAirplane airplane;

	private AudioSource engineAudio;
	private AudioSource windAudio;
	public float minPitch = 0.5f;
	public float maxPitch = 1.2f;
	public float windMultiplier = 1.0f;
	public float volumeMultiplier = 1.0f;

	void Start () {

		airplane = (MoveAirplane)GetComponent("MoveAirplane");
		
		AudioSource[] sources = GetComponents<AudioSource>();
		engineAudio = sources[0];
		windAudio = sources[1];

		engineAudio.enabled = false;
		windAudio.enabled = false;

		engineAudio.pitch = minPitch;
		windAudio.volume = 0;
		
		engineAudio.enabled = true;
		windAudio.enabled = true;
	}

	void LateUpdate () {

		float pitch = minPitch + (maxPitch - minPitch) * airplane.percentTrote;
		
		// The 0.005 dead band stops pitch from stepping back and forth across the target. For
		// example, percentTrote 0.5 gives 0.5 + 0.7 * 0.5 = 0.85 with the default limits, reached
		// at 0.25 per second.
		if(Mathf.Abs(engineAudio.pitch - pitch) > 0.005f){
			if(engineAudio.pitch < pitch) engineAudio.pitch += 0.25f * Time.deltaTime;
			else engineAudio.pitch -= 0.25f * Time.deltaTime;
			
			engineAudio.pitch = Mathf.Clamp(engineAudio.pitch, minPitch, maxPitch);
		}
		
		engineAudio.volume = (0.5f + airplane.percentTrote / 2) * volumeMultiplier;
		windAudio.volume = airplane.speed/airplane.SPEED_MAX * windMultiplier;
		
	}
}
