/*
 * A blinking prompt: a tap hides it and turns on the cube's gravity unless the cube is dead, and
 * the D key shows it again.
 */
using UnityEngine;

public class SubTitleScript : MonoBehaviour {
	private float Alpha = 0.02f;
	
//==============================================================================
//==============================================================================

	public void OnPointerDown(){
		if (!CubeScript.DeadActive) {
			GameManager.TapSeActive = true;
			CubeScript.GravityActive = true;
			GetComponent<UnityEngine.UI.Image>().enabled = false;
			// Zero stops the blink in FixedUpdate.
			Alpha = 0f;
		}
	}

	public void OnPointerDownShow(){
		GetComponent<UnityEngine.UI.Image>().enabled = true;
		Alpha = 0.02f;
	}

	void Update () {
		if (Input.GetKeyUp(KeyCode.D)) {
			OnPointerDownShow();
		}
	}

	void FixedUpdate () {
		// 明滅
		if (Alpha != 0f) {
			// Alpha moves 0.02 per physics step and turns back above 0.96 or below 0.08.
			if (GetComponent<UnityEngine.UI.Image>().material.color.a > 0.96f && Alpha > 0f) {
				Alpha = -0.02f;
			}
			else if (GetComponent<UnityEngine.UI.Image>().material.color.a < 0.08f && Alpha < 0f) {
				Alpha = 0.02f;
			}
			GetComponent<UnityEngine.UI.Image>().material.color += new Color (0f, 0f, 0f, Alpha);
		}
	}
}
