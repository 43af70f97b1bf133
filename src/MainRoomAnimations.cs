/*
 * Clicking this object plays its first child's animation once, along with an optional particle
 * effect. It also plays the child's sound when the "Sound" pref is 1.
 */
using UnityEngine;

public class MainRoomAnimations : MonoBehaviour {

	private GameObject child;
	private Animator childAnimator;
	private AudioSource sound;
	public ParticleSystem ParticleVFX;


	// Use this for initialization
	void Start () {
		// The first child must have both an Animator and an AudioSource.
		child = gameObject.transform.GetChild(0).gameObject;
		childAnimator = child.GetComponent<Animator>();
		sound = child.GetComponent<AudioSource>();
		
	}
	

	void OnMouseDown () {

		// The isAnimating bool blocks a new trigger until something resets it, for example
		// AnimationEnded in MainRoomAnimationsParameters.
		if (!childAnimator.GetBool("isAnimating")) {
			childAnimator.SetTrigger ("Animate");
			childAnimator.SetBool ("isAnimating", true);

			if (ParticleVFX)
			{
				ParticleVFX.Play();
			}

			if(PlayerPrefs.GetInt("Sound") == 1){
				sound.Play ();
			}
		}
	}
}
