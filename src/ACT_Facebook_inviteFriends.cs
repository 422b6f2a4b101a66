/*
 * Sends a friend invite when the button is pressed and grays the button. Five seconds later it
 * restores the button. After the first invite only, it also posts a promotional message.
 */
using UnityEngine;

public class ACT_Facebook_inviteFriends : ACT_BUTTON
{
	public GameObject botao;
	public GameObject text;
	int ctd;
	
	bool canPress;
	public override void init()
	{
		canPress = true;
		text.SetActive(false);
	}
	
	public override void onBegan()
	{
		if (canPress) 
		{
			botao.renderer.material.color = Color.gray;
			FacebookSNS.Instance().InviteFriends(null, "Flight Simulator XTreme", "Hello, i suggest you to download this game! Is really awesome!", true);
			// Until latePost runs, canPress blocks repeated presses.
			Invoke("latePost", 5);
			canPress = false;
			text.SetActive(true);
		}
	}
	
	public void latePost()
	{
		botao.renderer.material.color = Color.white;
		canPress = true;
		text.SetActive(false);
		// ctd counts finished cooldowns, so the message is posted only after this object's first
		// invite.
		if (ctd == 0) {
			FacebookSNS.Instance().PostMessage("Play Flight Simulator XTreme on your device!", "https://fsxtreme.example/", "Flight Simulator XTreme", "https://images.example/fsxtreme.jpg", "The real experience of flying a airplane on Flight Simulator Xtreme! 50 missions, 5 airplanes and more then 120 hours of gameplay!");
		}
		ctd++;
	}
	
	public override void onMoving()
	{}
	
	public override void onEnded()
	{
	}
}
