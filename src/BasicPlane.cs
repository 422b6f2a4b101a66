/*
 * Common base for the plane scripts. It holds the aircraft constants, the current speed and the
 * landing state, and declares the throttle, control and speed calls that the control script uses
 * without knowing which plane type is active.
 */
using UnityEngine;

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
	
	/// <summary>
	/// isLanded is set on contact, and lastY is the height at that contact.
	/// </summary>
	public bool isLanded;
	public float lastY;
	public abstract void setPotencia(float percent);
	public abstract void setTorque(Vector3 joystick);
	public abstract int getSpeed();

	/// <summary>
	/// Takes the chosen plane's figures from GAME_CONFIG, overwriting the inspector fields.
	/// </summary>
	protected void lerConfiguracao(){
		ALFA_ATTACT_ANGLE_WING_NORMAL = GAME_CONFIG.ALFA_ATTACT_ANGLE_WING_NORMAL;
		ALFA_ATTACT_ANGLE_MAX = GAME_CONFIG.ALFA_ATTACT_ANGLE_MAX;
		ALFA_ATTACT_ANGLE_DECOLAGEM = GAME_CONFIG.ALFA_ATTACT_ANGLE_DECOLAGEM;
		MASS = GAME_CONFIG.MASS;
		WING_AREA = GAME_CONFIG.WING_AREA;
		SPEED_TAKE_OFF = GAME_CONFIG.SPEED_TAKE_OFF;
		SPEED_MAX = GAME_CONFIG.SPEED_MAX;
		COEFICIENTE_ARRASTO = GAME_CONFIG.COEFICIENTE_ARRASTO;
		TRUST_ENGINE = GAME_CONFIG.TRUST_ENGINE;
		NUMBER_OF_ENGINES = GAME_CONFIG.NUMBER_OF_ENGINES;
		NEGATIVE_L = GAME_CONFIG.NEGATIVE_L;
		// The rigidbody's mass is set to match MASS, so forces scale to the configured plane.
		rigidbody.mass = MASS;
	}

}
