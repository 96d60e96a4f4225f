/*
 * Counts itself in GameManager.ActorNum until it falls below y -30. It starts moving once
 * CubeScript.MovePastPos passes its X by a random 2 to 4 units, jumps on contact, and fires one
 * arrow per jump as it begins to fall.
 */
using UnityEngine;

public class CubeArcherScript : MonoBehaviour {
    
    private float MoveSpeedNum;
    private bool RisingActive;
    public GameObject CubladeArrowPrefav;
    private float DistNum;
    void Start () {
        GameManager.ActorNum ++;
        DistNum =Random.Range(2f,4f);
    }
	void Update () {
        // Speed is copied each frame while this condition holds and is kept afterwards, so once
        // moving, this check never stops it.
        if(CubeScript.MovePastPos > this.gameObject.transform.localPosition.x + DistNum && !CubeScript.DeadActive){
            MoveSpeedNum = CubeScript.MoveSpeedNum;
        }
        if(MoveSpeedNum!=0){
            this.gameObject.transform.Translate(Vector3.right * MoveSpeedNum  *Time.deltaTime);
        }
        if(this.gameObject.transform.localPosition.y < -30){
            GameManager.ActorNum --;
            Destroy(this.gameObject);        
        }
        if(this.gameObject.transform.localPosition.y > -5f){
            // RisingActive is set by the collision jump and cleared here, so only one arrow spawns
            // per jump, above y -5.
            if(GetComponent<Rigidbody>().velocity.y < 0f && RisingActive ){
                Instantiate(CubladeArrowPrefav,this.gameObject.transform.position,Quaternion.identity);
                RisingActive = false;
            }
        }
        if(!GetComponent<Rigidbody>().useGravity && CubeScript.GravityActive){
			GetComponent<Rigidbody>().useGravity = true;
		}
    }
    void OnCollisionEnter(Collision other) {
        if(!RisingActive ){
            MoveForceStop();
            this.gameObject.GetComponent<Rigidbody>().AddForce(0f,1800f,0f);
            RisingActive = true;
        }
    }
    void OnCollisionStay(Collision other) {
        // Pushes up again whenever a contact leaves vertical speed at exactly zero.
        if(GetComponent<Rigidbody>().velocity.y == 0f){
            GetComponent<Rigidbody>().AddForce(0f,800f,0f);
        }
        
    }
    void MoveForceStop(){
        this.gameObject.transform.localEulerAngles = new Vector3(0f,0f,0f);
        this.gameObject.GetComponent<Rigidbody>().angularVelocity = new Vector3(0f,0f,0f);
        this.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0f,0f,0f);
    }
}
