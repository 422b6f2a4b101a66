/*
 * Plays this object's required AudioSource whenever PlaySound is called.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundPlayer : MonoBehaviour {
	public void PlaySound() {
		AudioSource audioSource = GetComponent<AudioSource>();
		audioSource.Play();
	}
}
