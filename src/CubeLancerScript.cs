/*
 * Moves an actor along x relative to the player's x in CubeScript.MovePastPos. It chases when the
 * player is more than 4 units away and otherwise wanders at random. It hops on every fresh
 * collision and dashes at speed 33 while the player is dead. It adds itself to
 * GameManager.ActorNum on start and removes itself when it falls below y -30.
 */
using UnityEngine;

public class CubeLancerScript : MonoBehaviour {
	/// <summary>
	/// Values above 32 (the dash speed 33) mark a dash, which blocks the chase and wander branches
	/// until a collision clears it.
	/// </summary>
	float MoveSpeedNum;
	/// <summary>
	/// True from a jump impulse until the actor starts falling, so only one impulse is given per
	/// hop.
	/// </summary>
	bool RisingActive;

	// Use this for initialization
	void Start () {
		GameManager.ActorNum++;
		// Random.Range with ints excludes the upper bound, so this gives 0 to 3 and the dash
		// chance is 2 in 4.
		int DashRnd= Random.Range(0, 4);
		if(DashRnd<2 && CubeScript.DeadActive){
			MoveSpeedNum=33;
		}
	}
	
	// Update is called once per frame
	void Update () {

        // Example: actor at x 10 and player at 5 means 5 < 6, so the actor moves left at 18.
        if (CubeScript.MovePastPos < this.gameObject.transform.localPosition.x - 4.0f && MoveSpeedNum < 32.0f) {
            MoveSpeedNum = -18.0f;
        } else if (CubeScript.MovePastPos > this.gameObject.transform.localPosition.x + 4.0f && MoveSpeedNum < 32.0f) {
            MoveSpeedNum = 18.0f;
        } else if (MoveSpeedNum < 32.0f) {
            // Values run from 0 to 32. Each of 0, 1 and 2 sets left, right or stop, and the other
            // 30 values keep the current speed.
            int WanderRnd = Random.Range(0, 33);
            if (WanderRnd == 2) {
                MoveSpeedNum = -30;
            } else if (WanderRnd == 1) {
                MoveSpeedNum = 30;
            } else if (WanderRnd == 0) {
                MoveSpeedNum = 0;

            }
        }

        if (MoveSpeedNum != 0.0f) {
            this.gameObject.transform.Translate(Vector3.right * MoveSpeedNum * Time.deltaTime);
        }

		if(this.gameObject.transform.localPosition.y<-30){
			GameManager.ActorNum--;
			Destroy(this.gameObject);
		}
		
		
		if( this.gameObject.transform.localPosition.y>-5){
			
			// Clears the hop lock only while above y -5 and moving downward.
			if(this.GetComponent<Rigidbody>().velocity.y<0 && RisingActive){
				RisingActive=false;
			}
			
		}

        // Gravity is enabled only once the player's GravityActive is set.
        if (this.GetComponent<Rigidbody>().useGravity == false && CubeScript.GravityActive) {
            this.GetComponent<Rigidbody>().useGravity = true;
        }

	}
	void OnCollisionEnter(Collision other){
		
		if(!RisingActive){
			MoveForceStop();
			this.gameObject.GetComponent<Rigidbody>().AddForce(0,1600,0);
			RisingActive=true;
		}
		

		if(other.gameObject.tag=="Ground" && CubeScript.DeadActive){
			// Values run from 0 to 79, so each ground contact while the player is dead starts a
			// dash with chance 2 in 80.
			int DashRnd= Random.Range(0, 80);
			if(DashRnd<2){
			MoveSpeedNum=33;
			}
		}else if(MoveSpeedNum>32){
			MoveSpeedNum=0;
		}
		
		
		
	}
	
	void OnCollisionStay(Collision other){
		
		// The exact-zero check catches an actor resting on a surface and pushes it up with 800.
		if(this.GetComponent<Rigidbody>().velocity.y==0){
			this.GetComponent<Rigidbody>().AddForce(0,800,0);
		}
		
	}
	
	/// <summary>
	/// Clears rotation and motion so the next jump force starts from rest.
	/// </summary>
	void MoveForceStop(){
		this.gameObject.transform.localEulerAngles=new Vector3(0,0,0);
		this.gameObject.GetComponent<Rigidbody>().angularVelocity=new Vector3(0,0,0);
		this.gameObject.GetComponent<Rigidbody>().velocity=new Vector3(0,0,0);
	}
	
}
