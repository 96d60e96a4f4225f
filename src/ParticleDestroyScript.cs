/*
 * Removes its object DestroyTime seconds after start, 0.8 unless set in the Inspector.
 */
using UnityEngine;

public class ParticleDestroyScript : MonoBehaviour {
	public float DestroyTime = 0.8f;
	
//==============================================================================
//==============================================================================
	
	void Start () {
		Destroy(gameObject, DestroyTime);
	}

	void Update () {
	}
}
