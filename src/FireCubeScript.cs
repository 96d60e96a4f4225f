/*
 * A thrown fire cube. Start launches it toward CubeScript.MovePastPos, and it is destroyed after
 * five collisions, on falling below y -30, or on touching a damage area. There it either sets
 * CubeScript.DeadActive or removes a friend the same way EnemyScript does.
 */
using UnityEngine;

public class FireCubeScript : MonoBehaviour
{	 
    
    int FireHp;
    public GameObject ParticleDmgPrefav; 	
	
	// Use this for initialization
	void Start () {
        
        FireHp = 5;
        if(gameObject.transform.localPosition.x > CubeScript.MovePastPos)
        {
            gameObject.GetComponent<Rigidbody>().AddForce(-1600f, -600f, 0f);
        }else{
            gameObject.GetComponent<Rigidbody>().AddForce( 1600f, -600f, 0f);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
        if(gameObject.transform.localPosition.y < -30f)
        {
            Destroy(gameObject);
        }
	}

    void OnCollisionEnter(Collision other) {  

        // Unity delays Destroy to the end of the frame, so on the fifth collision the tag checks
        // below still run.
        FireHp--;
        if(FireHp < 1)
        {
            Destroy(gameObject);
        }

        if(other.gameObject.tag == "CubeDmgArea")
        {   
            CubeScript.DeadActive = true;
            Destroy(gameObject);
            
        }else if(other.gameObject.tag == "FriendsDmgArea")
        {            
            GameManager.FriendOutSeActive = true;
            GameManager.ActorNum--;
            Instantiate( ParticleDmgPrefav,gameObject.transform.localPosition,Quaternion.identity);            
            Destroy(other.gameObject.transform.parent.gameObject);
            Destroy(gameObject);
        }        
    }    
    
}
