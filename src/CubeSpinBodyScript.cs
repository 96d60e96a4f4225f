/*
 * Spins the body while the spin input is held and zeroes its rotation when BodyResetActive is
 * raised. With equipment 2 it fires arrows on spin press, on release and, above archer level 98,
 * on every physics step. It also fires a sonic burst of blades on N.
 */
using UnityEngine;

public class CubeSpinBodyScript : MonoBehaviour {
	
	/// <summary>
	/// 1 means idle and 4 means spinning, and the code tests it only as greater than 1.
	/// </summary>
	public static int SpinActive=1;
	public static float SpinSpeedNum;
	
	/// <summary>
	/// One-shot flag raised by CubeScript on death or reset and consumed on the next Update here.
	/// </summary>
	public static bool BodyResetActive;
	
	public GameObject SonicEdge;
	public GameObject ArrowEdge;
	
		
	
	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
		
		
		if(BodyResetActive){
			BodyResetActive=false;
			this.gameObject.transform.localEulerAngles=new Vector3(0,0,0);
		}
		
		
		
		
		
		if(Input.GetKeyDown(KeyCode.M)){
			OnPointerDownSpin();
		}
		if(Input.GetKeyUp(KeyCode.M)){
			OnPointerUpSpin();
		}
		if(Input.GetKeyDown(KeyCode.N)){
			OnPointerClickSonic();
		}




	
	}
	
	void FixedUpdate(){
		
		if(SpinActive>1 && CubeScript.DeadActive==false){
		// Inside FixedUpdate, Time.deltaTime returns the fixed step. Example: -900 degrees/s at
		// 0.02 s gives -18 degrees per step.
		this.gameObject.transform.localEulerAngles+=new Vector3(0,0,SpinSpeedNum*Time.deltaTime);
		
		}
		
		
		// Above level 98 an arrow spawns on every physics step while the spin is held.
		if(CanvasScript.EquipNum==2 && SpinActive>1 && GameManager.CubeArcherLv>98){
			Instantiate(ArrowEdge, this.gameObject.transform.position,Quaternion.identity);
		}

	}
	
	
	
	public void OnPointerDownSpin(){
		SpinActive=4;
		SpinSpeedNum=-900;
		
		// Above level 49 an arrow spawns on spin press, and any level spawns one on release.
		if(CanvasScript.EquipNum==2 && GameManager.CubeArcherLv>49 ){
			Instantiate(ArrowEdge, this.gameObject.transform.position,Quaternion.identity);
		}
		
	}
	public void OnPointerUpSpin(){
		SpinActive=1;
		SpinSpeedNum=0;
		
		
		if(CanvasScript.EquipNum==2){
			Instantiate(ArrowEdge, this.gameObject.transform.position,Quaternion.identity);
		}
		
	}
	
	
	
	public void OnPointerClickSonic(){
		// Fires only while alive with gravity running and with SonicCt below 1.
		if(CubeScript.DeadActive==false && CubeScript.GravityActive && GameManager.SonicCt<1){
		
			GameManager.SonicUseActive=true;
			
			
			// DirNum flips x offsets and the body faces 180 degrees when the last direction was
			// left.
			float DirNum=1;
			if(CubeScript.GoLeft){
				DirNum=-1;
			this.gameObject.transform.localEulerAngles=new Vector3(0,0,180);
			}else{
				this.gameObject.transform.localEulerAngles=new Vector3(0,0,0);
			}
			// Spawns 1 blade at x 0 and then 2 at each step from 1 to 31, 63 in all. Example: x 0
			// puts the tip 4.8 ahead, x 5 gives 3.8 ahead at y ±1, and x 31 gives 1.4 behind at y
			// ±6.2, a chevron pointing forward.
			for(int x=0; x<32; x++){
				Instantiate(SonicEdge, new Vector3(this.gameObject.transform.position.x-x/5.0f*DirNum+0.6f*8.0f*DirNum,this.gameObject.transform.position.y+x/5.0f,0),Quaternion.identity);
				if(x>0){
				Instantiate(SonicEdge, new Vector3(this.gameObject.transform.position.x-x/5.0f*DirNum+0.6f*8.0f*DirNum,this.gameObject.transform.position.y-x/5.0f,0),Quaternion.identity);
				}
			}
			
			
			
		}
	}
	

}
