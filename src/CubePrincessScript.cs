/*
 * Drives a follower that starts moving once the player passes its x. It then holds its x between 1
 * and 2 units behind the player, hops on collisions and adds its own downward acceleration every
 * physics step. On first follow it raises CubeBodyPrincessScript.UvSetActive. It is counted in
 * GameManager.ActorNum until it falls below y -30.
 */
using UnityEngine;

public class CubePrincessScript : MonoBehaviour {

    bool RisingActive;
    bool FollowActive;

    void Start()
    {
        GameManager.ActorNum++;
    }

    void Update()
    {

        if (FollowActive)
        {
            // Example: player at 10 and princess at 9.5 gives 10 < 10.5, so she backs off left at
            // 20.
            if (CubeScript.MovePastPos < this.gameObject.transform.localPosition.x + 1.0f)
            {
                this.gameObject.transform.Translate(Vector3.right * -20.0f * Time.deltaTime);
            }
            else if (CubeScript.MovePastPos > this.gameObject.transform.localPosition.x + 2.0f)
            {
                this.gameObject.transform.Translate(Vector3.right * 20.0f * Time.deltaTime);
            }
            else
            {
                // Inside the 1 to 2 unit band she moves at 0.95 times the player's speed and so
                // drifts slowly back.
                this.gameObject.transform.Translate(Vector3.right * CubeScript.MoveSpeedNum * 0.95f * Time.deltaTime);
            }

        }
        else if (!FollowActive)
        {
            if (CubeScript.MovePastPos > this.gameObject.transform.localPosition.x)
            {
                FollowActive = true;
                // Set once, on the first frame she starts following.
                CubeBodyPrincessScript.UvSetActive = true;
            }
        }
        if (this.gameObject.transform.localPosition.y < -30)
        {
            GameManager.ActorNum--;
            Destroy(this.gameObject);
        }


        if (this.gameObject.transform.localPosition.y > -5)
        {

            // The hop lock clears only when above y -5 and falling.
            if (this.GetComponent<Rigidbody>().velocity.y < 0 && RisingActive)
            {
                RisingActive = false;
            }

        }

    }
	
	void OnCollisionEnter(Collision other){
		
		if(!RisingActive){
			MoveForceStop();
			// The impulse of 800 is the smallest of the actors here, which gives a short hop.
			this.gameObject.GetComponent<Rigidbody>().AddForce(0,800,0);
			RisingActive=true;
		}
		
		
		
		
	}

	
	void MoveForceStop(){
		this.gameObject.transform.localEulerAngles=new Vector3(0,0,0);
		this.gameObject.GetComponent<Rigidbody>().angularVelocity=new Vector3(0,0,0);
		this.gameObject.GetComponent<Rigidbody>().velocity=new Vector3(0,0,0);
	}

    void FixedUpdate()
    {
        // ForceMode.Acceleration ignores mass, so every physics step adds 20 units/s² of downward
        // pull.
        this.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(0.0f, -20.0f, 0.0f), ForceMode.Acceleration);
    }
	
}
