/*
 * Plays two engine sounds from ACT_LEVER.throttle, with ctd counting the frames where throttle is
 * above zero. acc starts on the first such frame and fades by 0.001 per frame, so it takes 1000
 * frames from full. idle starts silent at frame idleAfter, which must exceed 1.
 */
using UnityEngine;
public class Boeing767SoundControl : MonoBehaviour {
	public AudioSource acc;
	public AudioSource idle;
	public int idleAfter;
	private int ctd = 0;
	private bool alreadyMax = false;
	void Update(){
		if(ACT_LEVER.throttle > 0){
			ctd++;
		}
		
		if(ctd == 1){
			acc.Play();
		}else if(ctd == idleAfter){
			idle.Play();
			idle.volume = 0;
		}
		
		if(ACT_LEVER.throttle < 0.5f){
			idle.volume = 0.5f;
			idle.pitch = 0.7f;
		}else{
			if(idle.isPlaying){
				idle.volume = (idle.volume+0.01f)>1?1:idle.volume+0.01f;
			}
			
			// When volume first hits 1, this flag stays true, and volume then tracks throttle.
			alreadyMax = idle.volume==1?true:alreadyMax;
			
			idle.volume = alreadyMax?ACT_LEVER.throttle:idle.volume;
			if(ACT_LEVER.throttle!=1){
				idle.pitch = 0.9f;
			}else{
				idle.pitch = 1f;
			}
		}
		
		if(ctd>1){
			acc.volume = (acc.volume-0.001f) < 0?0:acc.volume-0.001f;
		}
	}
}
