/*
 * Moves a darkness that trails the player. If the player is more than 150 ahead while alive, it
 * jumps to 150 behind. Otherwise it creeps right at 3 units/s once gravity is on and the player is
 * past x 20. Before the start it parks at -150 with the eye closed. A counter in FixedUpdate runs
 * a chewing jaw and bite particles while the eye is open.
 */
using UnityEngine;

public class DarknessScript : MonoBehaviour {
public GameObject DarkEye;
public GameObject DarkJoe;

private int ChewCt;
public GameObject BiteParticle;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		

		
		if(CubeScript.MovePastPos>this.gameObject.transform.localPosition.x+150 && CubeScript.DeadActive==false){
			// Only x follows the player, while y 16 and z 6.5 stay fixed.
			this.gameObject.transform.localPosition=new Vector3(CubeScript.MovePastPos-150,16,6.5f); 
		}else if(CubeScript.GravityActive && CubeScript.MovePastPos>20){
			this.gameObject.transform.Translate(Vector3.right * 3.0f * Time.deltaTime);
			
			// Opens the eye from the closed y scale 0.025 to 0.1.
			if(DarkEye.transform.localScale.y<0.1f){
				DarkEye.transform.localScale=new Vector3(0.01f,0.1f,1.05f); 
			}
			
		}else   {
			// Waits for gravity to be off with the player near the start before parking.
			if(CubeScript.GravityActive==false && CubeScript.MovePastPos < 1){
			if(this.gameObject.transform.localPosition.x>-150 && CubeScript.DeadActive==false){
				this.gameObject.transform.localPosition=new Vector3(-150,16,6.5f); 
				DarkEye.transform.localScale=new Vector3(0.01f,0.025f,1.05f); 
			}
			}
			if(CubeScript.DeadActive){
				DarkEye.transform.localScale=new Vector3(0.01f,0.025f,1.05f); 
			}
			
		}
			
			
		
		

	
	}
	
	
	void FixedUpdate(){
	
		if(CubeScript.DeadActive==false){
			// Counts only while alive and while the eye's y scale is above 0.05, which means open.
			if(DarkEye.transform.localScale.y>0.05f){
				ChewCt++;
			}
		}
		
		
		// One bite per 60 counted steps. At 30 the jaw drops to -2.3 and the count skips to 31. At
		// 61 the count resets, the jaw returns to -2.0 and 30 particles are emitted.
		if(ChewCt>60){
			ChewCt=0;
			
			BiteParticle.GetComponent<ParticleSystem>().Emit(30);
			DarkJoe.transform.localPosition=new Vector3(0.41f,-2.0f,0);
		}else if(ChewCt==30){
			ChewCt++;
			DarkJoe.transform.localPosition=new Vector3(0.41f,-2.3f,0);
		}

	}

}
