/*
 * Moves an object one unit per physics step and removes it after 10 to 29 steps.
 */
using UnityEngine;

public class SonicScript : MonoBehaviour {
	private int DestroyCt;
	private float Speed = 1f;
	
//==============================================================================
//==============================================================================
	
	void Start () {
		DestroyCt = Random.Range(10, 30);
		// The direction is fixed at spawn from GoLeft and does not follow later turns.
		if (CubeScript.GoLeft) {
			Speed = -1f;
		}
	}

	void Update () {
	}

	void FixedUpdate() {
		// 移動
		transform.Translate(Vector3.right * Speed);
		
		// 消失
		DestroyCt --;
		if (DestroyCt < 1) {
			Destroy(gameObject);
		}
	}
}
