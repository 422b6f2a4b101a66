/*
 * Spins helice about its local z axis by velocidade degrees each frame. Outside demonstration
 * mode, velocidade comes from the speed of the Player's plane component.
 */
using UnityEngine;

public class RotateHelice : MonoBehaviour {
	public GameObject helice;
	public float velocidade;
	
	public bool demonstration = false;
	
	BasicPlane player;
	void Update () {
		
		if(!demonstration){
			if(player != null){
				float speed = player.getSpeed();
				// Any speed above 1 yields at least 100, which the next line caps to 100. For
				// example, speed 0.5 with a maximum of 50 gives 1.
				velocidade = (speed>1?100:0)+speed/GAME_CONFIG.SPEED_MAX_CESSNA_172*100;	
				velocidade = velocidade>100?100:velocidade;
			}else{
				
				// Errors, such as no object tagged Player, are swallowed, and the lookup repeats
				// next frame.
				try{
					player = (FlyScriptMouse)GameObject.FindGameObjectWithTag("Player").GetComponent("FlyScriptMouse");
				
					if( player == null){
						player = (Airplane)GameObject.FindGameObjectWithTag("Player").GetComponent("Airplane");
					}
					
					if( player == null){
						player = (MoveAirplane)GameObject.FindGameObjectWithTag("Player").GetComponent("MoveAirplane");
					}
				}catch{}
			}
		}
		
		helice.transform.Rotate( new Vector3( 0, 0, -velocidade ) );
	}
}
