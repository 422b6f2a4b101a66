/*
 * Pushes the right aileron up with half of the shared lift, plus extra lift when the roll input is
 * negative.
 */
using UnityEngine;

public class AileronRight : MonoBehaviour {
	
	private BasicPlane player;
	
	void Start (){
		player = (FlyScriptMouse)GameObject.FindGameObjectWithTag("Player").GetComponent("FlyScriptMouse");
		if(player == null){
			player = (Airplane) GameObject.FindGameObjectWithTag("Player").GetComponent("Airplane");
		}
	}

	void FixedUpdate ()
	{
		float torqueZ = (AirplaneControls.torqueZ<0)?AirplaneControls.torqueZ:0;
		
		 // The sign is flipped so that torqueZ -0.5 adds the same 1% of L per 0.01 as the left
		 // side.
		 rigidbody.AddForceAtPosition (transform.up*(Airplane.L/2+((-torqueZ)*Airplane.L/100))/2,
		                              transform.position);
	}
}
