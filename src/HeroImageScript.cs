/*
 * Switches a portrait between its normal and dead frames when a static flag is raised; Update
 * clears each flag when it uses it.
 */
using UnityEngine;

public class HeroImageScript : MonoBehaviour {
	public static bool UvChange = false;
	public static bool UvChangeDead;
	
//==============================================================================
//==============================================================================
	
	void Start () {
	}
	
	void Update () {
		if (UvChange == true) {
			UvChange = false;
			// Rows are 0.125 high and chosen by EquipNum, so 2 gives y 0.25; the dead frame starts
			// at x 0.25 instead of 0.045.
			GetComponent<UnityEngine.UI.RawImage>().uvRect =
				new Rect(0.045f, 0.125f * CanvasScript.EquipNum, 0.25f, 0.125f);
		}
		if (UvChangeDead == true) {
			UvChangeDead = false;
			GetComponent<UnityEngine.UI.RawImage>().uvRect =
				new Rect(0.25f, 0.125f * CanvasScript.EquipNum, 0.25f, 0.125f);
		}
	}
}
