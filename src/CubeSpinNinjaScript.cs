using UnityEngine;

public class CubeSpinNinjaScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
		// Constant clockwise spin at 1200 degrees per second.
		this.gameObject.transform.localEulerAngles+=new Vector3(0,0,-1200*Time.deltaTime);
	}
}
