/*
 * Launches a projectile that tilts -45 degrees, gets one up-forward push and keeps rotating. It
 * spawns a particle and is destroyed on hitting ground or an enemy, and is also destroyed below y
 * -30.
 */
using UnityEngine;

public class CubladeArrowScript : MonoBehaviour {
	public GameObject ParticlePrefav;
	// Use this for initialization
	void Start () {
		this.gameObject.transform.localEulerAngles+=new Vector3(0,0,-45);
		// The x force adds the player's speed. Example: moving right at 20 gives (1620, 1600, 0),
		// and moving left gives 1580.
		this.gameObject.GetComponent<Rigidbody>().AddForce(1600+CubeScript.MoveSpeedNum,1600,0);
	
	}
	
	// Update is called once per frame
	void Update () {
		// Slow rotation of -100 degrees/s.
		this.gameObject.transform.localEulerAngles+=new Vector3(0,0,-100*Time.deltaTime);
		
		if(this.gameObject.transform.localPosition.y<-30){
			Destroy(this.gameObject);
		}
		
	}
	void OnCollisionEnter(Collision other){
		if(other.gameObject.tag=="Ground" || other.gameObject.tag=="Enemy"){
			
			Instantiate(ParticlePrefav, this.gameObject.transform.position, Quaternion.identity);
			Destroy(this.gameObject);
		}
	}
}
