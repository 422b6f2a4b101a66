using UnityEngine;

/// <summary>
/// The plane every mission flies. It takes GAME_CONFIG's figures at start and moves as a Rigidbody:
/// thrust against its mass, drag that holds it under SPEED_MAX, and the nose only climbs from
/// SPEED_TAKE_OFF on. speed is in km/h along the heading.
/// </summary>
public class MoveAirplane : BasicPlane {
	public float percentTrote;
	public bool isLandedOnRunway;
	public string tagCollided = "";
	public bool gameover;

	// Degrees per second with the stick at its end.
	public float velocidadeArfagem = 15f;
	public float velocidadeRolagem = 45f;
	// Degrees per second of turn for each degree of bank.
	public float fatorCurva = 0.5f;
	// m/s² of braking on a runway with the throttle at 0, and m/s of sink below take-off speed.
	public float freio = 2f;
	public float afundamento = 5f;

	private Vector3 torque;
	private float aceleracaoMaxima;

	void Start () {
		lerConfiguracao();
		rigidbody.useGravity = false;
		// TRUST_ENGINE is in kN per engine.
		aceleracaoMaxima = TRUST_ENGINE*NUMBER_OF_ENGINES*1000/MASS;

		speed = Mathf.Min(MISSION_MANAGER.INITIAL_SPEED, SPEED_MAX);
		ACT_LEVER.throttle = MISSION_MANAGER.INITIAL_THROTTLE;
		setPotencia(ACT_LEVER.throttle);
	}

	void FixedUpdate () {
		if(gameover){
			speed = 0;
			rigidbody.velocity = Vector3.zero;
			return;
		}
		float dt = Time.deltaTime;

		// The stick's x raises the nose, its z banks to the right; a bank turns the heading.
		transform.Rotate(new Vector3(-torque.x*velocidadeArfagem*dt, 0, -torque.z*velocidadeRolagem*dt));
		float inclinacao = (transform.eulerAngles.z>180)?transform.eulerAngles.z-360:transform.eulerAngles.z;
		transform.rotation = Quaternion.AngleAxis(-inclinacao*fatorCurva*dt, Vector3.up) * transform.rotation;

		float v = speed/3.6f;
		float vMax = SPEED_MAX/3.6f;
		float empuxo = (percentTrote<0)?0:percentTrote*aceleracaoMaxima;
		float arrasto = aceleracaoMaxima*(v*v)/(vMax*vMax);
		v += (empuxo - arrasto - ((isLandedOnRunway && percentTrote<=0)?freio:0))*dt;
		speed = Mathf.Clamp(v*3.6f, 0, SPEED_MAX);
		v = speed/3.6f;

		// Below take-off speed the nose does not lift it: it keeps its heading level and sinks.
		Vector3 frente = transform.forward;
		if(speed >= SPEED_TAKE_OFF){
			rigidbody.velocity = frente*v;
		}else{
			rigidbody.velocity = new Vector3(frente.x, 0, frente.z).normalized*v + new Vector3(0, -afundamento, 0);
		}
	}

	void OnCollisionEnter(Collision collision) {
		tagCollided = collision.gameObject.tag;
		isLandedOnRunway = tagCollided.StartsWith("Runway_");
		isLanded = true;
		lastY = transform.position.y;
	}

	void OnCollisionExit(Collision collision) {
		if(collision.gameObject.tag.StartsWith("Runway_")){
			isLandedOnRunway = false;
		}
	}

	public override void setPotencia(float percent){
		if(!gameover){
			percentTrote = percent;
		}
	}

	public override void setTorque(Vector3 joystick){
		if(!gameover){
			torque.x = Mathf.Clamp(joystick.x, -1, 1);
			torque.y = Mathf.Clamp(joystick.y, -1, 1);
			torque.z = Mathf.Clamp(joystick.z, -1, 1);
		}
	}

	public override int getSpeed (){
		return (int)speed;
	}
}
