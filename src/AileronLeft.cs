/*
 * Pushes the left aileron up with half of the shared lift plus extra lift for positive roll input.
 */
using UnityEngine;

public class AileronLeft : MonoBehaviour {
	
	private BasicPlane player;
	void Start (){
		player = (FlyScriptMouse) GameObject.FindGameObjectWithTag("Player").GetComponent("FlyScriptMouse");
		if(player == null){
			player = (Airplane) GameObject.FindGameObjectWithTag("Player").GetComponent("Airplane");
		}
	}

	void FixedUpdate (){
	    float torqueZ = (AirplaneControls.torqueZ>0)?AirplaneControls.torqueZ:0;
	                    
	    // For example, with L 1000 and torqueZ 0.5 this gives (500 + 5) / 2 = 252.5.
	    rigidbody.AddForceAtPosition(transform.up*(Airplane.L/2+(torqueZ*Airplane.L/100))/2,
	                    transform.position);
	}
}
