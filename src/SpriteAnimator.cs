using UnityEngine;

public class SpriteAnimator : MonoBehaviour {

	public Sprite[] frames;
	public float framesPerSecond = 5;

	private SpriteRenderer spriteRenderer;
	private bool isPlaying;
	private int frame;
	private float frameTime;

	void Awake () {
		spriteRenderer = GetComponent<SpriteRenderer>();
	}

	// Update is called once per frame
	void Update () {
		if (!isPlaying) {
			return;
		}

		frameTime += Time.deltaTime;
		if (frameTime >= 1f / framesPerSecond) {
			frameTime = 0;
			frame = (frame + 1) % frames.Length;
			spriteRenderer.sprite = frames[frame];
		}
	}

	/// <summary>
	/// Cycles the frames on this object's SpriteRenderer from the first one.
	/// </summary>
	public void Play() {
		isPlaying = true;
		frame = 0;
		frameTime = 0;
		spriteRenderer.sprite = frames[0];
	}

	public void Stop() {
		isPlaying = false;
	}
}
