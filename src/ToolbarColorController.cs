/*
 * Moves the colour toolbar to a button's slot when ScrollbarController.processTouch passes in that
 * button's transform. Unlike the aircraft toolbar, it records no selection, plays no sound and
 * sets no completion callback.
 */
using UnityEngine;

public class ToolbarColorController : MonoBehaviour
{
	public enum TouchPhase { started, ended, moved };
	
	public Transform buttonWhire;
	public Transform buttonRed;
	public Transform buttonGray;
	public Transform buttonBlue;
	public Transform buttonGreen;	
	public Transform buttonBlack;	
	public Transform buttonOrange;	

	void Start ()
	{	
	}
	
	void Update ()
	{		
	}
	
	public void processTouch(Transform touchedTransform)
	{		
		if(touchedTransform != null)
		{		
			// There are seven slots, 0.5 apart in local x, from 0 down to -3. A transform that
			// matches none of the buttons leaves the toolbar where it is.
			if(touchedTransform == buttonWhire)
			{
				iTween.MoveTo(gameObject, iTween.Hash("x", 0, "time", 0.2f, "easetype", iTween.EaseType.linear, "islocal", true));				
			}
			else if(touchedTransform == buttonRed)
			{
				iTween.MoveTo(gameObject, iTween.Hash("x", -0.5f, "time", 0.2f, "easetype", iTween.EaseType.linear, "islocal", true));
			}
			else if(touchedTransform == buttonGray)
			{
				iTween.MoveTo(gameObject, iTween.Hash("x", -1.0f, "time", 0.2f, "easetype", iTween.EaseType.linear, "islocal", true));
			}
			else if(touchedTransform == buttonBlue)
			{
				iTween.MoveTo(gameObject, iTween.Hash("x", -1.5f, "time", 0.2f, "easetype", iTween.EaseType.linear, "islocal", true));
			}
			else if(touchedTransform == buttonGreen)
			{
				iTween.MoveTo(gameObject, iTween.Hash("x", -2, "time", 0.2f, "easetype", iTween.EaseType.linear, "islocal", true));
			}
			else if(touchedTransform == buttonBlack)
			{
				iTween.MoveTo(gameObject, iTween.Hash("x", -2.5, "time", 0.2f, "easetype", iTween.EaseType.linear, "islocal", true));
			}
			else if(touchedTransform == buttonOrange)
			{
				iTween.MoveTo(gameObject, iTween.Hash("x", -3, "time", 0.2f, "easetype", iTween.EaseType.linear, "islocal", true));
			}
		}
	}
}
