/*
 * Pins X to CubeScript.MovePastPos each frame, with Y and Z fixed at 10.
 */
using UnityEngine;

public class CloudScript : MonoBehaviour {
    void Start () {
        
    }
	void Update () {
        this.gameObject.transform.localPosition = new Vector3(CubeScript.MovePastPos,10f,10f);
    }
}
