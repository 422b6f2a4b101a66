using UnityEngine;

/// <summary>
/// Spins this object about its own up axis at a steady rate that does not depend on the frame rate.
/// </summary>
public class Rotate : MonoBehaviour {
	public float duration = 100.0f;
	
	/// <summary>
	/// The step per second is 2π/duration; duration 100 gives about 0.063 per second. Duration must
	/// be nonzero.
	/// </summary>
	private void Update() {
		transform.Rotate(Vector3.up, ((2 * Mathf.PI) / duration) * Time.deltaTime);
	}
}
