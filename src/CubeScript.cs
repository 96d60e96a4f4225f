/*
 * Drives the player cube. It publishes its x each frame in MovePastPos for other actors and moves
 * by MoveSpeedNum only while GravityActive. It bounces on every fresh contact. Death, whether set
 * from outside through DeadActive or caused by falling below y -99, parks the cube at y -100 and
 * disables its gravity. Before gravity starts the cube is held at y 52. Keys D, Z and X call the
 * same public handlers that the on-screen pointers use.
 */
using UnityEngine;

public class CubeScript : MonoBehaviour {
    /// <summary>
    /// True from a jump impulse until the cube starts falling, so each bounce gets one impulse.
    /// </summary>
    bool RisingActive;
	
	public static bool GravityActive;
	/// <summary>
	/// Set by this class or by other objects on contact, and cleared only by OnPointerResetClick.
	/// </summary>
	public static bool DeadActive;
	
	public GameObject ParticleDeadPrefav;
	public static float MovePastPos;
    /// <summary>
    /// Set to -20, 0 or 20 by the pointer handlers, and read by other actors for matching speed.
    /// </summary>
    public static float MoveSpeedNum = 0;
	/// <summary>
	/// Remembers the last pressed direction, even after release, for aiming the sonic attack.
	/// </summary>
	public static bool GoLeft;

    /// <summary>
    /// One-shot request: set true and the next Update spawns one princess.
    /// </summary>
    public static bool SaveThePrincess;
    public GameObject PrincessPrefav;


	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {

        // Written at the start of the frame so the movement below and other scripts read this
        // frame's position.
        MovePastPos = this.transform.localPosition.x;

        if (MoveSpeedNum != 0.0f && GravityActive) {
            this.transform.Translate(Vector3.right * MoveSpeedNum * Time.deltaTime);
        }

        // Handles a death flagged elsewhere. Snapping to y -100 makes the y > -100 test fail, so
        // the particle spawns only once.
        if (DeadActive) {
            if (this.transform.localPosition.y > -100) {
                Instantiate(ParticleDeadPrefav, this.transform.position, Quaternion.identity);
                this.transform.localPosition = new Vector3(this.transform.localPosition.x, -100, 0);
                DeadStart();
            }
        }

        // Before gravity is on, the cube may rise no higher than 52, the same height the reset
        // uses.
        if (GravityActive == false) {
            if (this.transform.localPosition.y > 52) {
                this.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
                this.transform.localPosition = new Vector3(0.0f, 52.0f, 0.0f);
            }
        }

        // Falling below -99 sets the flag here, and the snap to -100 keeps the first death block
        // from firing again.
        if (this.transform.localPosition.y < -99 && DeadActive == false) {
            DeadActive = true;
            this.transform.localPosition = new Vector3(this.transform.localPosition.x, -100, 0);
            DeadStart();
        }

        if (this.GetComponent<Rigidbody>().velocity.y < 0 && RisingActive) {
            RisingActive = false;
        }


		
		
        if (this.GetComponent<Rigidbody>().useGravity == false && GravityActive) {
            this.GetComponent<Rigidbody>().useGravity = true;
        }
		

        // The flag is cleared before spawning, so one request gives one princess, placed 7 units
        // ahead at y 20.
        if (SaveThePrincess) {
            SaveThePrincess = false;
            Instantiate(PrincessPrefav, new Vector3(this.transform.localPosition.x + 7.0f, 20.0f, 0), Quaternion.identity);
        }

		

        // D acts on release, and Z and X press and release map to left and right.
        if (Input.GetKeyUp(KeyCode.D)) {
            OnPointerResetClick();
        }
        if (Input.GetKeyDown(KeyCode.Z)) {
            OnPointerDownLeft();
        }
        if (Input.GetKeyDown(KeyCode.X)) {
            OnPointerDownRight();
        }
        if (Input.GetKeyUp(KeyCode.Z)) {
            OnPointerUpLeft();
        }
        if (Input.GetKeyUp(KeyCode.X)) {
            OnPointerUpRight();
        }
    }
	void OnCollisionEnter(Collision other){
		
		// Stops motion first so the 1600 impulse always gives the same bounce height.
		if(RisingActive==false){
			MoveForceStop();
			this.GetComponent<Rigidbody>().AddForce(0,1600,0);
			RisingActive=true;

		}
		
		if(other.gameObject.tag=="Ground"){
			// Flags the jump sound for the game manager to play.
			GameManager.JumpSeActive=true;
			
		}
		
	}
	
	void OnCollisionStay(Collision other){
		
		if(this.GetComponent<Rigidbody>().velocity.y==0){
			this.GetComponent<Rigidbody>().AddForce(0,800,0);
			

		}
		
		// Equipment 3 adds 200 of lift on every frame of contact.
		if(CanvasScript.EquipNum==3){
			this.GetComponent<Rigidbody>().AddForce(0,200,0);
		}
		
	}
	
	
	
	
	/// <summary>
	/// Turns off gravity so the parked cube stays at y -100, and queues a spin-body rotation reset.
	/// </summary>
	void DeadStart(){
		
		GameManager.DeadSeActive =true;
		this.GetComponent<Rigidbody>().useGravity=false;
		RisingActive=false;
		GravityActive=false;
		CubeSpinBodyScript.BodyResetActive=true;
		MoveForceStop();
		
	}
	
	void MoveForceStop(){
		this.transform.localEulerAngles=new Vector3(0,0,0);
		this.GetComponent<Rigidbody>().angularVelocity=new Vector3(0,0,0);
		this.GetComponent<Rigidbody>().velocity=new Vector3(0,0,0);
	}
	
	/// <summary>
	/// Puts the cube back at (0, 52, 0) without gravity and clears death. It also flags camera and
	/// body resets and a tap sound.
	/// </summary>
	public void OnPointerResetClick(){
		GameManager.TapSeActive=true;
		this.GetComponent<Rigidbody>().useGravity=false;
		MoveForceStop();
		RisingActive=false;
		this.transform.localPosition=new Vector3(0,52,0);
		this.transform.localEulerAngles=new Vector3(0,0,0);
		MoveForceStop();
		DeadActive=false;
		GravityActive=false;
		CameraScript.CameraResetActive=true;
		CubeSpinBodyScript.BodyResetActive=true;
		

	}
	
	public void OnPointerDownLeft(){
		MoveSpeedNum=-20;
		GoLeft=true;
	}
	
	public void OnPointerDownRight(){
		MoveSpeedNum=20;
		GoLeft=false;
	}
	
	/// <summary>
	/// Releasing left zeroes speed only if still moving left. Example: holding X while releasing Z
	/// keeps speed 20.
	/// </summary>
	public void OnPointerUpLeft(){
		if(MoveSpeedNum<0){
			MoveSpeedNum=0;
		}
	}
	
	public void OnPointerUpRight(){
		if(MoveSpeedNum>0){
			MoveSpeedNum=0;
		}
	}
	
	
}
