using UnityEngine;

public class FightingPromptTextScript : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// The prompt removes its own GameObject four seconds after Start.
		Destroy(gameObject, 4);
	}
}
