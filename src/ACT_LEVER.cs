using UnityEngine;

/// <summary>
/// The throttle lever: dragging along it sets throttle, 0 at its bottom to 1 at its top, and the knob
/// shows the throttle.
/// </summary>
public class ACT_LEVER : ACT_BUTTON {
	public static float throttle = 0;
	public Transform knob;
	// The lever's length in its own units, centred on it.
	public float altura = 3f;

	public override void init(){}

	public override void onBegan(){
		moverAlavanca();
	}

	public override void onMoving(){
		moverAlavanca();
	}

	public override void onEnded(){}

	private void moverAlavanca(){
		Vector3 ponto = transform.InverseTransformPoint(cameraHUD.ScreenToWorldPoint(posicaoToque));
		throttle = Mathf.Clamp01(ponto.y/altura + 0.5f);
	}

	void LateUpdate(){
		knob.localPosition = new Vector3(knob.localPosition.x, (throttle - 0.5f)*altura, knob.localPosition.z);
	}
}
