using UnityEngine;

public class FPSInputController : MonoBehaviour {

	// Every animal flees while this is set; RabbitAI clears it.
	public static bool Fire;

	// The fire button: the shot goes from the player along its view.
	public void Shoot () {
		Fire = true;
		RaycastHit hit;
		if (Physics.Raycast (transform.position, transform.forward, out hit)) {
			if (hit.transform.GetComponent<RabbitAI> () != null) {
				hit.transform.GetComponent<RabbitAI> ().BulletHit = true;
			}
			if (hit.transform.GetComponent<BonusRabbit> () != null) {
				hit.transform.GetComponent<BonusRabbit> ().Dead = true;
			}
		}
	}
}
