using UnityEngine;

public class RewardScript : MonoBehaviour {

	// Set by GameManager.GameComplete so that the countdown's end shows no fail panel.
	public static bool reward;
}
