/*
 * When enabled, moves itself from local (0, 0.5, 0) along z for 0.5 s, to 50 if both missions of
 * the current level are completed or else to 15, then deactivates itself; while it moves, its
 * trigger deactivates any collider tagged Obstacles.
 */
using UnityEngine;
using Holoville.HOTween;

public class RemoveObstacles : MonoBehaviour {

	void OnEnable () {
		if (GameConstants.GetMission1Completed(LevelSelect.LevelNo) && GameConstants.GetMission2Completed(LevelSelect.LevelNo)) {
			transform.localPosition = new Vector3 (0, 0.5f, 0);
			HOTween.To (transform, 0.5f, new TweenParms ()
			           .Prop ("localPosition", new Vector3 (0, 0.5f, 50))
			           .Ease (EaseType.Linear)
			           .OnComplete (() => {
				gameObject.SetActive (false);
			}));
		} else {
			transform.localPosition = new Vector3 (0, 0.5f, 0);
			HOTween.To (transform, 0.5f, new TweenParms ()
			           .Prop ("localPosition", new Vector3 (0, 0.5f, 15))
			           .Ease (EaseType.Linear)
			           .OnComplete (() => {
				gameObject.SetActive (false);
			}));
		}
	}

	void OnTriggerEnter (Collider coll) {
		if (coll.gameObject.CompareTag ("Obstacles")) {
			coll.gameObject.SetActive (false);
		}
	}
}
