using UnityEngine;

/// <summary>
/// Pops a tile toward the camera and back. It grows the scale by 10% per frame while easing z
/// toward -5, then shrinks it by 10% per frame while easing back. Once the scale drops below 1, it
/// restores the start state and disables itself.
/// </summary>
public class TileAnimation : MonoBehaviour {

	Vector3 startScale;
	Vector3 targetScale;

	Vector3 startPos;
	Vector3 endPos;
	Vector3 vel;

	bool start;

	void Start () {
		startPos = transform.position;

		endPos = transform.position;
		endPos.z = -5;
		startScale = Vector3.one;
		// The peak scale is the orthographic size / 5, but at least 3; for example, a size of 10
		// gives 2, which is raised to 3.
		targetScale = Vector3.one*Camera.main.orthographicSize/5;
		if (targetScale.x < 3) {
			targetScale = Vector3.one*3;
		}
		start = true;
	}

	void Update () {
		if (start) {
			transform.localScale*=1.1f;
			transform.position = Vector3.SmoothDamp(transform.position, endPos, ref vel, Time.smoothDeltaTime);
			if (transform.localScale.x > targetScale.x) {
				start = false;
			}
		} else {
			transform.localScale*=0.9f;
			transform.position = Vector3.SmoothDamp(transform.position, startPos, ref vel, Time.smoothDeltaTime);
			if (transform.localScale.x < 1) {
				transform.localScale = startScale;
				transform.position = startPos;
				this.enabled = false;
			}
		}
	}
}
