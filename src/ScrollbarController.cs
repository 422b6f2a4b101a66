/*
 * Drives a horizontally scrolling HUD toolbar from mouse or touch input. Each frame, Update picks
 * an input path by platform, and both paths end in processTouch. processTouch raycasts through the
 * HUD camera. It marks the toolbar body as grabbed, or hands the hit transform to the aircraft or
 * colour toolbar component on the toolbar. While the toolbar is grabbed, mouse motion drags it,
 * and on release fixPosition snaps it to a step or back inside its limits.
 */
using UnityEngine;

public class ScrollbarController : MonoBehaviour
{
	public Camera cameraHUD;
	public Transform toolbar;
	/// <summary>
	/// The distance in local x between snap positions; fixPosition and moveToIndex both multiply a
	/// step count by it.
	/// </summary>
	public float stepSize = 1.25f;
	/// <summary>
	/// Local x limits that fixPosition returns the toolbar to after a drag; moveToIndex does not
	/// apply them.
	/// </summary>
	public float minValueX = -1.25f;
	public float maxValueX = 1.25f;
	public float dragSpeed = 2.0f;
	public float minDragDistance = 2.0f;	//Minimal pixels to move and do not consider it a click - touch
	
	private Ray ray;
	private RaycastHit raycastHit;
	private bool mouseDown = false;
	/// <summary>
	/// Set only when a press ray hits the toolbar body itself, so dragging and release handling
	/// ignore presses that land on a button or miss everything.
	/// </summary>
	private bool active = false;
	private float touchStartX;
	private float lastTouchX;
	private int scrollStep;
	
	enum ScrollingTo {left, right, idle};
	ScrollingTo scrollingTo = ScrollingTo.idle;
	
	void Start ()
	{
	}
	
	void processTouch(Vector2 point)
	{
		ray = cameraHUD.ScreenPointToRay(point);
				
		// A miss does nothing and leaves active unchanged.
		if(Physics.Raycast(ray.origin, ray.direction,out raycastHit))
		{
			if(raycastHit.transform == toolbar)
			{
				active = true;
			}			
			else
			{
				// Any other hit goes to the aircraft handler if the toolbar has one, otherwise to
				// the colour handler; with neither component, the hit is dropped.
				ToolbarAircraftController toolbarAircraftController = toolbar.gameObject.GetComponent(typeof(ToolbarAircraftController)) as ToolbarAircraftController;
				if(toolbarAircraftController != null)
				{
					toolbarAircraftController.processTouch(raycastHit.transform);
				}
				else
				{
					ToolbarColorController toolbarColorController = toolbar.gameObject.GetComponent(typeof(ToolbarColorController)) as ToolbarColorController;
					if(toolbarColorController != null)
					{
						toolbarColorController.processTouch(raycastHit.transform);
					}
				}				
			}			
		}
	}
	
	public void moveToIndex(int index)
	{
		// Jumps instantly, with no tween and no clamping; index -2 with stepSize 1.25 gives x =
		// -2.5, which is outside the default limits.
		toolbar.localPosition = new Vector3(stepSize*index, toolbar.localPosition.y, toolbar.localPosition.z);
	}
	
	void touchMonitorMobile()
	{
		// Only finished touches are acted on, each as a tap; this path has no dragging or
		// snapping.
		foreach(Touch touch in Input.touches)
		{
			if(touch.phase == TouchPhase.Ended)
			{
				processTouch(touch.position);
			}
		}
	}
	
	void fixPosition()
	{
		// Past either limit, the toolbar slides back to that limit over 0.2 s.
		if(toolbar.localPosition.x < minValueX)
		{
			iTween.MoveTo(toolbar.gameObject, iTween.Hash("x", minValueX, "time", 0.2f, "easetype", iTween.EaseType.linear, "islocal", true, "oncompletetarget", this, "oncomplete", "scrollDidEnd"));
		}
		else if(toolbar.localPosition.x > maxValueX)
		{
			iTween.MoveTo(toolbar.gameObject, iTween.Hash("x", maxValueX, "time", 0.2f, "easetype", iTween.EaseType.linear, "islocal", true, "oncompletetarget", this, "oncomplete", "scrollDidEnd"));
		}
		else
		{
			// Inside the limits, x rounds to the nearest step: x = -0.7 gives -0.7 / 1.25 = -0.56,
			// which rounds to -1, so the target is -1.25. The clamp below keeps a rounded step
			// from passing a limit.
			scrollStep = Mathf.RoundToInt(toolbar.localPosition.x/stepSize);
			
			float valueX = scrollStep*stepSize;
			
			if(valueX > maxValueX)
				valueX = maxValueX;
			else if(valueX < minValueX)
				valueX = minValueX;
			
			iTween.MoveTo(toolbar.gameObject, iTween.Hash("x", valueX, "time", 0.2f, "easetype", iTween.EaseType.linear, "islocal", true));
		}
	}
	
	void touchMonitorDefault()
	{
		if (Input.GetMouseButtonDown(0))
		{				
			touchStartX = Input.mousePosition.x;
			lastTouchX = touchStartX;
			// The press is processed at once, so a button under the cursor responds on press
			// rather than on release.
			processTouch(Input.mousePosition);			
			
			mouseDown = true;
		}
		else if (Input.GetMouseButtonUp(0))
		{
			// A release after a press that did not grab the toolbar body is ignored.
			if(active)
			{
				// A release that moved less than minDragDistance pixels from the press's x is also
				// handled as a tap.
				float dif = Mathf.Abs(Input.mousePosition.x - touchStartX);
				if(dif < minDragDistance)
				{					
					processTouch(Input.mousePosition);
				}
				
				mouseDown = false;	
				active = false;
				// active is already cleared here, so the drag block below no longer moves the
				// toolbar while the snap runs.
				fixPosition();
			}
		}
		
		if(active && mouseDown)
		{
			// dif is only this frame's movement; touchStartX keeps the press's x for the tap test
			// on release.
			float dif = Mathf.Abs(Input.mousePosition.x - lastTouchX);
			lastTouchX = Input.mousePosition.x;
			
			// The sign of the Mouse X axis gives the direction, and pixel movement gives the
			// distance. For example, 10 pixels in a 0.016 s frame at dragSpeed 2 moves 10 × 0.016
			// × 2 = 0.32 world units. World position is changed here, while the limits and
			// snapping use local x.
			if (Input.GetAxis ("Mouse X") < 0)
			{				
				scrollingTo = ScrollingTo.left;
				
				toolbar.position -= new Vector3(dif*Time.deltaTime*dragSpeed, 0,0);
			} 
			else if (Input.GetAxis ("Mouse X")  > 0)
			{
				scrollingTo = ScrollingTo.right;
		
				toolbar.position += new Vector3(dif*Time.deltaTime*dragSpeed, 0,0);
			}
		}
	}
	
	void Update ()
	{
		// Android, iPhone and the Windows editor use the touch path; every other platform uses the
		// mouse path.
		if(Application.platform == RuntimePlatform.Android ||
		   Application.platform == RuntimePlatform.IPhonePlayer ||
		   Application.platform == RuntimePlatform.WindowsEditor)
		{			
			touchMonitorMobile();
		}
		else
		{			
			touchMonitorDefault();
		}
	}
}
