/*
 * Moves a Player-tagged object that enters this trigger to teleportOut's position. Further entries
 * are then ignored for five seconds.
 */
using UnityEngine;

public class Teleport : MonoBehaviour
{




		public GameObject teleportOut;
		bool istouched;
		float timePadding;

		void OnTriggerEnter (Collider other)
		{
				if (other.gameObject.tag == "Player" && !istouched) {
						istouched = true;
						other.gameObject.transform.position = teleportOut.transform.position;
				}
		}

		void Update ()
		{
				if (istouched) {
						// The timer counts only during the cooldown and resets to 0 when it ends.
						timePadding += Time.deltaTime;
						if (timePadding > 5) {
								timePadding = 0;
								istouched = false;
						}
				}
		}
}
