/*
 * Builds on Prop05's trigger handling: contact with the player head also starts CountdownPanel's
 * HP lock at the contact position.
 */
using UnityEngine;

public class Prop09 : Prop05 {

	protected override void OnTriggerEnter2D(Collider2D other) {
        base.OnTriggerEnter2D(other);
        if (other.tag == "PlayerHeadTrigger") {
            ControllerSingleton<CountdownPanel>.Instance.mHPLockStart(other.transform.position);
        }
	}
}
