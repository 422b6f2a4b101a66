/*
 * Follows the static ACT_GEAR.GEAR_UP flag each LateUpdate and replays the Gear clip on each
 * change, forward to raise and backward from 3 seconds to lower. It also plays the attached sound
 * on each change.
 */
using UnityEngine;
public class GearCessna172 : MonoBehaviour {
	int state;
	public static int STATE_UP = 0;
	public static int STATE_DOWN = 1;
	
	private bool gearUp;
	
	// Use this for initialization
	void Start () {
		this.state = STATE_DOWN;
		gearUp = ACT_GEAR.GEAR_UP;
		changeState(gearUp?STATE_UP:STATE_DOWN);
		// This replaces the speed chosen by changeState, so the first play runs in reverse at ten
		// times speed.
		animation["Gear"].speed = -10;
	}
	
	void LateUpdate () {
		if(ACT_GEAR.GEAR_UP != gearUp){
			gearUp = ACT_GEAR.GEAR_UP;
			
			changeState(gearUp?STATE_UP:STATE_DOWN);
			
			audio.Play();
			
		}
	}
	
	
	public void changeState(int novoState){
		this.state = novoState;
		switch(this.state){
		case 0:
		animation["Gear"].speed = 1;
			break;
		case 1:			
			animation["Gear"].time = 3;
			animation["Gear"].speed = -1;
			break;
		}
		animation.Play("Gear");
	}
	
}
