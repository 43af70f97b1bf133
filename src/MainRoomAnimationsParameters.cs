/*
 * Sits on the animated object. It sets and clears the Animator's isAnimating bool, which
 * MainRoomAnimations checks before it triggers again. It also starts or stops a SpriteAnimator and
 * plays this object's sound.
 */
using UnityEngine;

public class MainRoomAnimationsParameters : MonoBehaviour {

	Animator animator;

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
	}
	
	public void AnimationStarted() {
		animator.SetBool ("isAnimating", true);
	}

	public void AnimationEnded() {
		animator.SetBool ("isAnimating", false);
	}

	public void StartSpiteAnimation() {
		// An attached SpriteAnimator is required. It is only driven while it is enabled.
		if (GetComponent<SpriteAnimator>().enabled) {
			GetComponent<SpriteAnimator>().Play();
		}
	}

	public void StopSpriteAnimation() {
		if (GetComponent<SpriteAnimator>().enabled) {
			GetComponent<SpriteAnimator>().Stop();
		}
	}

	public void PlayOneShotAudio() {
		// This plays the sound without checking the "Sound" pref.
		GetComponent<AudioSource>().Play();
	}


}
