/*
 * Flight model for the player plane. Each frame it derives lift from the angle of attack and
 * speed, and builds a stored forward speed, trust, from throttle and drag. It measures ground
 * speed from how far the plane moved since the last frame. The physics step then applies these
 * values to the rigidbody as velocity, upward force and torque. L and trust are static, so every
 * instance shares them.
 */
using UnityEngine;

public class Airplane : BasicPlane {
	private static float COEFICIENTE_ARRASTO_ESFERE = 0.1f;
	private static float RHO = 1.22f;

	private float potenciaZ;
	private float maximoEmpuxo;
	private float alfa;
	/// <summary>
	/// Shared lift. Both aileron scripts read it every physics step.
	/// </summary>
	public static float L;
	private float N;
	private float B;
	/// <summary>
	/// Grows by thrust and shrinks by drag each frame, and never goes below zero. FixedUpdate uses
	/// it as the horizontal speed.
	/// </summary>
	public static float trust;
	private float CL_INICIAL;
	private float CL_DECOLAGEM_INICIAL;
	public TextMesh debugMesh;
	private Vector3 torque;
	private Vector3 posAnterior;
	private float maxTrust;
	
	void Start () {
		// lerConfiguracao must run first, because maxTrust and the take-off calculation use the
		// constants it loads.
		lerConfiguracao();
		torque = Vector3.zero;
		maxTrust = TRUST_ENGINE*NUMBER_OF_ENGINES*10;
		
		calculoInicialAviao ();
		
		posAnterior = transform.position;
		
		rigidbody.velocity = new Vector3(rigidbody.velocity.x, rigidbody.velocity.y, 70);
	}
	
	void calculoInicialAviao(){
		float A = ALFA_ATTACT_ANGLE_MAX;
		float Elevação = A* 2; //Elevacao (em graus) até a máxima potencia das aeronaves modernas é de aproximadamente o dobro do ângulo de ataque
		// B = 2·A²; for example, A 15 gives B 450.
		B = A * Elevação;
		float gravidade = Mathf.Abs(Physics.gravity.y);
		float decolagem = SPEED_TAKE_OFF *1000/3600;
		
		//Usa-se o formula FORCA DE SUSTENTAÇÃO para encontrar N
		
		CL_INICIAL = - A+(alfa*alfa) + B * alfa;
		CL_DECOLAGEM_INICIAL = - A*(ALFA_ATTACT_ANGLE_DECOLAGEM*ALFA_ATTACT_ANGLE_DECOLAGEM)
							 + B * ALFA_ATTACT_ANGLE_DECOLAGEM;
		// N rescales CL so that, at the take-off angle, lift comes out as MASS·g·(v/take-off
		// speed)². Lift therefore equals weight exactly at take-off speed.
		float areaNecessaria = (MASS *gravidade)/(CL_DECOLAGEM_INICIAL *(RHO/2)*(decolagem*decolagem));
		N =  WING_AREA/areaNecessaria;
	}
	void calculoSustentacao(){
		float A= ALFA_ATTACT_ANGLE_MAX;
		// speed is in km/h; dividing by 3.6 gives m/s.
		float v = speed*1000/3600;
		
		float CL = ((-A)*(alfa*alfa) + B * alfa)/N;
		L = (CL) * (RHO/2)*WING_AREA*(v*v);
		
		// Negative lift is replaced by a fixed downward pull of mass·NEGATIVE_L.
		if(L < 0)
			L = -rigidbody.mass * NEGATIVE_L;
	}
	
	void calculoArrasto(){
		float v = speed*1000/3600;
		float diferencaDeCoeficiente = COEFICIENTE_ARRASTO_ESFERE - COEFICIENTE_ARRASTO;
		
		// The drag coefficient moves toward 0.1 as |sin alfa| rises; at alfa 90 it is exactly 0.1.
		float arrastoCorrecao = Mathf.Abs(Mathf.Sin(alfa*Mathf.Deg2Rad)) * diferencaDeCoeficiente;
		float coeficienteArrasto	= COEFICIENTE_ARRASTO+arrastoCorrecao;
		
		float drag = (RHO/2) * ((v*v) * coeficienteArrasto) *  WING_AREA; //fORMULA DO DRAG
		const float conversor = 20000000;
		
		float thrust = potenciaZ/conversor;
		drag /= conversor/10;
		thrust = speed>SPEED_MAX?0:thrust;
		Airplane.trust += thrust;
		// When the throttle is below 10% of maxTrust, trust loses an extra 0.3·maxTrust/conversor
		// each frame.
		if(potenciaZ/maxTrust < 0.1f){
			float descidaDeTrust = 0.3f*maxTrust/conversor;
			Airplane.trust -= descidaDeTrust;
		}
		Airplane.trust -= drag;
		Airplane.trust = potenciaZ <0?0:Airplane.trust;
		Airplane.trust = (Airplane.trust <0)?0:Airplane.trust;
	}
	void Update () {
		// Lift and drag use the speed and alfa from the previous frame, because both are updated
		// below.
		calculoSustentacao();
		calculoArrasto();
		
		float dist = Vector2.Distance(new Vector2(posAnterior.x,posAnterior.z),
		                              new Vector2(transform.position.x,transform.position.z));
		// Only horizontal motion counts toward speed. The result is turned into km/h.
		speed = dist / Time.deltaTime;
		speed = speed * 3.6f;

		posAnterior = transform.position;

		float difFixAlfa = ALFA_ATTACT_ANGLE_MAX - ALFA_ATTACT_ANGLE_WING_NORMAL; 
		// Pitch input shifts alfa by up to the gap between the maximum and normal angles. Values
		// above 360 are wrapped once.
		alfa = transform.localEulerAngles.x + ALFA_ATTACT_ANGLE_WING_NORMAL + (torque.x*difFixAlfa);
		alfa = alfa>360?alfa-360:alfa;
		if(transform.position.y > lastY){
			isLanded = false;
		}
	}
	
	public override void setPotencia(float percent){
	
		// For example, TRUST_ENGINE 100 and 2 engines give maxTrust 2000, so a percent of 0.5
		// gives 1000.
		potenciaZ = percent*maxTrust;
	}
	
	public override void setTorque(Vector3 joystick){
		const float min_max = 0.5f;
		// Pitch and roll are halved before clamping to [-1, 1]. After that, the F18 and Cessna
		// scale all three axes down.
		torque.x = joystick.x*min_max;
		torque.y = joystick.y;
		torque.z = joystick.z*min_max;
		
		torque.x = (torque.x > 1)?1:((torque.x<-1)?-1:torque.x);
		torque.y = (torque.y > 1)?1:((torque.y<-1)?-1:torque.y);
		torque.z = (torque.z > 1)?1:((torque.z<-1)?-1:torque.z);
		switch(GAME_CONFIG.plane){
		case PlaneNames.F18:
			torque *= 0.01f;
			break;
		case PlaneNames.F22:
			break;
		case PlaneNames.A330:
			break;
		case PlaneNames.A380:
			break;
		case PlaneNames.Cessna:
			torque*=0.03f;
			break;
		}	
	}
	
	void FixedUpdate () {
		if(debugMesh !=null){
		string maior = (L>3500000?">":"<");
		debugMesh.text ="Alfa: "+ string.Format("{0:F2}",alfa) +" L: "+ string.Format("{0:F2}",L)+" "+ maior;
		}
		// The vertical velocity is kept, and the horizontal velocity is replaced by trust along
		// the reversed forward axis.
		rigidbody.velocity = new Vector3(transform.forward.x * -trust, rigidbody.velocity.y, transform.forward.z * -trust);
		rigidbody.AddForceAtPosition (transform.up*L,
	                              transform.position);
		
		const float ConversorVelocidade = 500;
	
		// Torque scales with speed: at 100 km/h the factor is 5000.
		float fatorVelocidade = ConversorVelocidade*getSpeed()/10;
		float thetaZ =  torque.z*fatorVelocidade;
		float thetaCorrection = (transform.localEulerAngles.z>180)?transform.localEulerAngles.z-360:transform.localEulerAngles.z;
		thetaCorrection = thetaCorrection/180;
		
		rigidbody.AddRelativeTorque(new Vector3((torque.x)*(fatorVelocidade), 0, thetaZ));
		// Yaw rate is set to the roll angle divided by 180, so a 90 degree bank turns the plane at
		// 0.5 rad/s.
		rigidbody.angularVelocity = new Vector3(rigidbody.angularVelocity.x,thetaCorrection,rigidbody.angularVelocity.z);
	}
	
	void OnCollisionEnter(Collision collision) {
		// lastY records the contact height. Update clears isLanded once the plane climbs above it.
		isLanded = true;
		lastY = transform.position.y;
	}

	public override int getSpeed (){
		
		// Fractional km/h are truncated.
		return (int)speed;
	}
}
