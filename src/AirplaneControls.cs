/*
 * Turns player input into a joystick vector each frame. On desktop it comes from the arrow keys
 * and on phones from the accelerometer. The vector is sent to the player plane along with the
 * throttle and copied into static torque values that the aileron scripts read.
 */
using UnityEngine;

public class AirplaneControls : MonoBehaviour {
	public static float calibrationX = -0.5f;
	public static float calibrationY = -0.3f;
	public static float calibrationZ = 0.4f;
	/// <summary>
	/// Copies of the joystick axes, refreshed at the end of each joystickMotion call.
	/// </summary>
	public static float torqueX;
	public static float torqueY;
	public static float torqueZ;
	private BasicPlane player; //o avião (pode ser o extendido ou o original, com relação a velocidade)
	//JOYSTICK motion
    private Vector3 joystick;//Joystick de controle (x e z)
    //Gyroscope
	private bool gyroBool = false;
	private Gyroscope gyro;
	private Quaternion rotFix;
	public TextMesh debug;
	
	void Start () {
		// Searches FlyScriptMouse, then Airplane, then MoveAirplane on the object tagged Player.
		player = (FlyScriptMouse) GameObject.FindGameObjectWithTag("Player").GetComponent("FlyScriptMouse");
		if(player == null){
			player = (Airplane) GameObject.FindGameObjectWithTag("Player").GetComponent("Airplane");
		}
		if(player == null){
			player = (MoveAirplane) GameObject.FindGameObjectWithTag("Player").GetComponent("MoveAirplane");
		}
		
		joystick = Vector3.zero; //joystick aponta para o centro quando o jogo é aberto
	}
	
	void Update () {
		
		joystickMotion(); //SE joystick for utilizado
		
		// Throttle comes from ACT_LEVER.throttle and goes to setPotencia, which expects a percent.
		player.setPotencia(ACT_LEVER.throttle);		
		player.setTorque(joystick);
	}
	
	void joystickMotion (){
		if(Application.platform != RuntimePlatform.IPhonePlayer  && Application.platform !=RuntimePlatform.Android) //Prestar atenção pois as setas foram invertidas
		{	
			if(Input.GetKey(KeyCode.UpArrow)==true){
				// Holding a key moves the axis 0.05 per frame, up to ±1, so a full deflection
				// takes 20 frames.
				joystick.x -= 0.05f;
				joystick.x = joystick.x<-1?-1:joystick.x;
			}else if(Input.GetKey(KeyCode.DownArrow)==true){
				joystick.x += 0.05f;
				joystick.x = joystick.x>1?1:joystick.x;
			}else{
				// With no key held, the axis returns toward zero one step per frame and snaps to
				// zero within one step.
				joystick.x = ((joystick.x>0.05f)?joystick.x-0.05f:((joystick.x<-0.05f)?joystick.x+0.05f:0));
			}
			
			if(Input.GetKey(KeyCode.LeftArrow)==true){
				joystick.z -= 0.075f;
				joystick.z = joystick.z<-1?-1:joystick.z;
			}else if(Input.GetKey(KeyCode.RightArrow)==true){
				joystick.z += 0.075f;
				joystick.z = joystick.z>1?1:joystick.z;
			}else{
				joystick.z = ((joystick.z>0.075f)?joystick.z-0.075f:((joystick.z<-0.075f)?joystick.z+0.075f:0));
			}
			// Releasing every key zeroes the whole vector at once, which overrides the gradual
			// return.
			if(Input.anyKey==false){
				joystick = Vector3.zero;
			}
		}else{	
			// The device's z tilt drives pitch with a 0.65 offset, and its x tilt drives roll.
			joystick = new Vector3(Input.acceleration.normalized.z+0.65f,
			                       Input.acceleration.normalized.y, 
			                       Input.acceleration.normalized.x); 
		}
		if(debug !=null){
			string x = string.Format("{0:F2}", joystick.x);
			string y = string.Format("{0:F2}", joystick.y);
			string z = string.Format("{0:F2}", joystick.z);
			debug.text = "x: " + x + " y: " + y+ " z: " + z;
		}
		
		torqueX = joystick.x;
		torqueY = joystick.y;
		torqueZ = joystick.z;
	}
}
