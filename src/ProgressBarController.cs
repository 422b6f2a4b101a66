using UnityEngine;

/// <summary>
/// One stats bar of the aircraft screen: the bar slides so that currentValue/maxValue of its length shows.
/// </summary>
public class ProgressBarController : MonoBehaviour {

	public float maxValue;
	public float currentValue;
	public Transform bar;
	public float length = 1f;

	public void updatePosition()
	{
		bar.localPosition = new Vector3(length*(currentValue/maxValue - 1f), bar.localPosition.y, bar.localPosition.z);
	}
}
