/*
 * Handles taps on the aircraft toolbar's buttons, passed in as hit transforms by
 * ScrollbarController.processTouch. A matched button records its aircraft type on
 * aircraftSelection and slides this toolbar to that button's local x slot. When the slide ends,
 * scrollDidEnd asks aircraftSelection to apply the stored choice.
 */
using UnityEngine;

public class ToolbarAircraftController : MonoBehaviour
{
	public enum TouchPhase { started, ended, moved };
	
	public AircraftSelection aircraftSelection;

	public Transform buttonCessna172;
	public Transform buttonBoeing747;
	
	public Transform buttonA340;
	public Transform buttonBoeing767;
	public Transform buttonLearjet45;
	
	public GameObject soundTransitionFX;

	void Start ()
	{	
	}
	
	void Update()
	{	
	}
	
	/// <summary>
	/// iTween calls this by name when a slide completes, so renaming it stops selectAircraft from
	/// running.
	/// </summary>
	public void scrollDidEnd ()
    {
		aircraftSelection.selectAircraft();
	}
	
	public void processTouch(Transform touchedTransform)
	{		
		if(touchedTransform != null)
		{
			// Slots are 1.25 apart in local x, from 0 for the first button down to -5 for the
			// fifth. The selection is stored before the slide starts.
			if(touchedTransform == buttonCessna172)
			{
                aircraftSelection.setSelectedAircraft(AircraftSelection.AircraftType.c172);
				iTween.MoveTo(gameObject, iTween.Hash("x", 0, "time", 0.2f, "easetype", iTween.EaseType.linear, "islocal", true, "oncompletetarget", gameObject, "oncomplete", "scrollDidEnd"));
			}
			else if(touchedTransform == buttonBoeing747)
			{
                aircraftSelection.setSelectedAircraft(AircraftSelection.AircraftType.b747);
				iTween.MoveTo(gameObject, iTween.Hash("x", -1.25f, "time", 0.2f, "easetype", iTween.EaseType.linear, "islocal", true, "oncompletetarget", gameObject, "oncomplete", "scrollDidEnd"));
			}
			else if(touchedTransform == buttonA340)
			{
                aircraftSelection.setSelectedAircraft(AircraftSelection.AircraftType.a340);
				iTween.MoveTo(gameObject, iTween.Hash("x", -2.5f, "time", 0.2f, "easetype", iTween.EaseType.linear, "islocal", true, "oncompletetarget", gameObject, "oncomplete", "scrollDidEnd"));
			}
			else if(touchedTransform == buttonBoeing767)
			{
                aircraftSelection.setSelectedAircraft(AircraftSelection.AircraftType.b767);
				iTween.MoveTo(gameObject, iTween.Hash("x", -3.75f, "time", 0.2f, "easetype", iTween.EaseType.linear, "islocal", true, "oncompletetarget", gameObject, "oncomplete", "scrollDidEnd"));
			}
			else if(touchedTransform == buttonLearjet45)
			{
                aircraftSelection.setSelectedAircraft(AircraftSelection.AircraftType.lj45);
				iTween.MoveTo(gameObject, iTween.Hash("x", -5, "time", 0.2f, "easetype", iTween.EaseType.linear, "islocal", true, "oncompletetarget", gameObject, "oncomplete", "scrollDidEnd"));
			}
			
			// The transition sound is spawned for any non-null transform, including one that
			// matches no button.
			Instantiate(soundTransitionFX, Vector3.zero, Quaternion.identity);
		}		
	}	
}
