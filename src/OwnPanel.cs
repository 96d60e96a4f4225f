/*
 * Shows a panel and destroys it 120 frames after the splash screen has finished.
 */
using UnityEngine;

public class OwnPanel : MonoBehaviour {
	private int OwnCt;
	
//==============================================================================
//==============================================================================
	
	void Start () {
		gameObject.GetComponent<UnityEngine.UI.Image>().enabled = true;
	}

	void Update () {
		if (OwnCt > 0) {
			OwnCt --;
			if (OwnCt < 1) {
				Destroy(gameObject);
			}
		}
		else if (Application.isShowingSplashScreen == false) {
			// The count starts only after the splash screen is gone; destroying the object at zero
			// keeps it from starting again.
			OwnCt = 120;
		}
	}
}
