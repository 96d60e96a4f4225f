/*
 * Drives an actor that waits in place until the player passes its x. After that it runs at 1.1
 * times the player's input speed. It hops with force 2400 on collisions and counts itself in
 * GameManager.ActorNum until it falls below y -30.
 */
using UnityEngine;

public class CubeNinjaScript : MonoBehaviour {

    bool RisingActive;
    /// <summary>
    /// Latches true on the first pass and is never cleared, so following does not stop.
    /// </summary>
    bool FollowActive;

	// Use this for initialization
	void Start () {
		GameManager.ActorNum++;
	}
	
	// Update is called once per frame
	void Update () {

        if (FollowActive) {
            // Follows the player's speed, not the player's position. Example: player speed 20
            // gives 22 units/s, and player speed 0 stops it.
            this.gameObject.transform.Translate(Vector3.right * CubeScript.MoveSpeedNum * 1.1f * Time.deltaTime);
        } else if (!FollowActive) {
            if (CubeScript.MovePastPos > this.gameObject.transform.localPosition.x) {
                FollowActive = true;
            }
        }
        if (this.gameObject.transform.localPosition.y < -30) {
            GameManager.ActorNum--;
            Destroy(this.gameObject);
        }


        if (this.gameObject.transform.localPosition.y > -5) {

            // Clears the hop lock only when above y -5 and falling.
            if (this.GetComponent<Rigidbody>().velocity.y < 0 && RisingActive) {
                RisingActive = false;
            }

        }

        // Gravity turns on when the player's gravity does.
        if (this.GetComponent<Rigidbody>().useGravity == false && CubeScript.GravityActive) {
            this.GetComponent<Rigidbody>().useGravity = true;
        }


	}
	
	void OnCollisionEnter(Collision other){
		
		if(!RisingActive){
			MoveForceStop();
			// Uses a larger impulse than the lancer's 1600, so the ninja jumps higher.
			this.gameObject.GetComponent<Rigidbody>().AddForce(0,2400,0);
			RisingActive=true;
		}
		
		
		
		
	}
	
	void OnCollisionStay(Collision other){
		
		if(this.GetComponent<Rigidbody>().velocity.y==0){
			// A resting actor with exactly zero vertical speed gets a small extra lift.
			this.GetComponent<Rigidbody>().AddForce(0,800,0);
		}
		
	}
	
	void MoveForceStop(){
		this.gameObject.transform.localEulerAngles=new Vector3(0,0,0);
		this.gameObject.GetComponent<Rigidbody>().angularVelocity=new Vector3(0,0,0);
		this.gameObject.GetComponent<Rigidbody>().velocity=new Vector3(0,0,0);
	}
	
}
