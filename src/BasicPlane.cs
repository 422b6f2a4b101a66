using UnityEngine;

/// <summary>
/// Shared contract for the plane controllers. speed is in km/h.
/// </summary>
public abstract class BasicPlane : MonoBehaviour {
	
	public float ALFA_ATTACT_ANGLE_WING_NORMAL;
	public float ALFA_ATTACT_ANGLE_MAX;
	public float ALFA_ATTACT_ANGLE_DECOLAGEM;
	public float MASS;
	public float WING_AREA;
	public float SPEED_TAKE_OFF;
	public float SPEED_MAX;
	public float COEFICIENTE_ARRASTO;
	public float TRUST_ENGINE;
	public float NUMBER_OF_ENGINES;
	public float NEGATIVE_L;
	
	public float speed;
	
	public bool isLanded;
	public float lastY;
	/// <summary>
	/// The argument is multiplied by the maximum thrust, and a negative value stops the plane's
	/// thrust.
	/// </summary>
	public abstract void setPotencia(float percent);
	public abstract void setTorque(Vector3 joystick);
	public abstract int getSpeed();

}
