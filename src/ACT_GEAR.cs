using UnityEngine;

/// <summary>
/// A tap raises or lowers the gear; the Gear* classes follow GEAR_UP. Each flight starts with it down.
/// </summary>
public class ACT_GEAR : ACT_BUTTON {
	public static bool GEAR_UP = false;

	public override void init(){
		GEAR_UP = false;
	}

	public override void onBegan(){
		GEAR_UP = !GEAR_UP;
	}

	public override void onMoving(){}

	public override void onEnded(){}
}
