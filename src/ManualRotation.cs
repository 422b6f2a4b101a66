/*
 * Rotates the aircraft camera around its pivot and slides it vertically in response to drags on
 * this object's collider. Input counts only when a ray from cameraHUD through the touch point hits
 * this transform. Each drag sample sets deltaX and deltaY from the press point, clamped to plus or
 * minus maxRotationSpeed. Update decays both toward zero, spins the pivot by deltaX plus a
 * constant drift, and moves the camera within minY and maxY. Nothing runs until reset supplies a
 * camera.
 */
using UnityEngine;

public class ManualRotation : MonoBehaviour
{
	public Camera cameraHUD;
	
	private Ray ray;
	private RaycastHit raycastHit;
	
	public AircraftCamera aircraftCamera;
	
	public Vector2 activeAxis;
	public float rotationSpeed;
	public float maxRotationSpeed;
	public float decelerationSpeed;
		
	private bool mouseDown;
	private float touchStartX;
	private float touchStartY;
	
	/// <summary>
	/// reset sets this to rotationSpeed, and its sign then follows the latest drag direction, so
	/// the spin keeps drifting that way after deltaX has decayed.
	/// </summary>
	private float currentRotationSpeed;
	private Vector3 startPositionCamera;
	
	private float deltaX;
	private float deltaY;
	
    /// <summary>
    /// The first hit only records the start point. Later hits measure from that same start, not
    /// from the previous sample, so holding still keeps a steady delta. Example: with max 20, a
    /// start x of 100 and a current x of 160, deltaX is -60, clamped to -20.
    /// </summary>
    private void processTouch(Vector2 point)
    {
		ray = cameraHUD.ScreenPointToRay(point);

		if(Physics.Raycast(ray.origin, ray.direction, out raycastHit)){
			if(raycastHit.transform == transform){
				if(!mouseDown){
					touchStartX = point.x;
					touchStartY = point.y;
				}
				else{					
					deltaX = touchStartX - point.x;
					deltaY = touchStartY - point.y;
					if(deltaX>maxRotationSpeed){
						deltaX = maxRotationSpeed;
					}else if(deltaX<-maxRotationSpeed){
						deltaX = -maxRotationSpeed;
					}

					if(deltaY>maxRotationSpeed){
						deltaY = maxRotationSpeed;
					}else if(deltaY<-maxRotationSpeed){
						deltaY = -maxRotationSpeed;
					}
				}
				
				mouseDown = true;
			}
		}
	}

    private void touchMonitorMobile()
    {
		foreach (Touch touch in Input.touches)
        {
			if (touch.phase == TouchPhase.Moved)
            {
				processTouch(touch.position);
			}
			else if (touch.phase == TouchPhase.Ended)
            {
				this.mouseDown = false;
			}
		}
	}
	
	private void touchMonitorDefault()
	{
		if(Input.GetMouseButtonDown(0))
		{
			// With a mouse, the press records the start point, and every following frame while the
			// button is held samples again.
			processTouch(Input.mousePosition);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			this.mouseDown = false;
		}

		if(mouseDown){
			processTouch(Input.mousePosition);		
		}
	}
	
	/// <summary>
	/// Records the camera's local position; Update later keeps the camera's x and z fixed at those
	/// values.
	/// </summary>
	public void reset(AircraftCamera aircraftCamera)
	{
		currentRotationSpeed = rotationSpeed;	
		
		deltaX = 0;
		deltaY = 0;
		
		this.aircraftCamera = aircraftCamera;	
		startPositionCamera = aircraftCamera.transform.localPosition;
	}
	
	private void Update () 
    {
		if(this.aircraftCamera != null)
        {
			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WindowsEditor)
            {
				touchMonitorMobile();
			}
			else
            {
				touchMonitorDefault();
			}		
		
			if(deltaX > 0){
				currentRotationSpeed = rotationSpeed;
				if(deltaX > decelerationSpeed){
					deltaX -= decelerationSpeed;
				}else{
					deltaX = 0;
				}
			}else if(deltaX < 0){
				currentRotationSpeed = -rotationSpeed;
				if(deltaX < -decelerationSpeed){
					deltaX += decelerationSpeed;
				}else{
					deltaX = 0;
				}
			}
			
			if(deltaY>0){
				deltaY -= Mathf.Min(deltaY, decelerationSpeed);
			}else if(deltaY<0){
				deltaY += Mathf.Min(-deltaY, decelerationSpeed);
			}
			aircraftCamera.pivot.Rotate(new Vector3(0, activeAxis.x * (deltaX + currentRotationSpeed) * Time.deltaTime, 0));
				

			// The vertical move is skipped only when the camera is already past a limit and the
			// drag points further out, so the camera can still move back from beyond a limit.
			if(aircraftCamera.transform.localPosition.y<aircraftCamera.minY && deltaY<0)
            {	
			}
			else if(aircraftCamera.transform.localPosition.y>aircraftCamera.maxY && deltaY>0)
            {
			}
			else
            {
				aircraftCamera.transform.Translate(new Vector3(0, deltaY * Time.deltaTime * 0.05f, 0));
				aircraftCamera.transform.localPosition = new Vector3(startPositionCamera.x, aircraftCamera.transform.localPosition.y, startPositionCamera.z);
			}
		}
	}
}
