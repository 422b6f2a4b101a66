using UnityEngine;

/// <summary>
/// Spins this object about its own up axis at a steady rate that does not depend on the frame rate.
/// </summary>
public class Rotate : MonoBehaviour {
	public float duration = 100.0f;
	
	/// <summary>
	/// One turn, 2π radians, every duration seconds; duration 100 gives 3.6 degrees per second.
	/// Duration must be nonzero.
	/// </summary>
	private void Update() {
		transform.Rotate(Vector3.up, ((2 * Mathf.PI) / duration) * Mathf.Rad2Deg * Time.deltaTime);
	}
}
