/*
 * Stops the particle system, and any CFX_Demo_Translate movement, once effectDuration seconds have
 * passed since the object was last enabled.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour {
	public float effectDuration = 2.5f;
	float endTime = 0;


	void OnEnable() {
		endTime = effectDuration;
	}

	void Update() {
		// A non-positive value means the countdown is done, so Stop runs once per enable.
		if (endTime > 0) {
			endTime -= Time.deltaTime;
			if (endTime <= 0) {
				GetComponent<ParticleSystem>().Stop(true);
				CFX_Demo_Translate moveComponent = gameObject.GetComponent<CFX_Demo_Translate>();
				if (moveComponent != null)
					moveComponent.enabled = false;
			}
		}
	}

}
