/*
 * Throws FireCubePrefav at random intervals while CubeScript.DeadActive or GravityActive is set,
 * spawning it 6 units to the side facing MovePastPos and 7 units up.
 */
using UnityEngine;

public class FireThrowScript : MonoBehaviour
{	 
    int ThrowCt;	
    public GameObject FireCubePrefav;
	
	// Use this for initialization
	void Start () {        
    }
	
	// Update is called once per frame
	void Update () {
    }
        
    void FixedUpdate()
    { 

        if(ThrowCt > 0)
        {
            ThrowCt--;
        }
        if(ThrowCt < 1)
        {
            if(!CubeScript.DeadActive && !CubeScript.GravityActive)
            {
                return;
            }
            GameManager.FireSeActive = true;
            // Integer Random.Range excludes its maximum, so the next throw comes after 30 to 119
            // physics steps; while play is inactive ThrowCt stays at 0, so a throw follows on the
            // first active step.
            ThrowCt = Random.Range(30, 120);
            float ThrowPoint = gameObject.transform.localPosition.x - 6f;
            if(gameObject.transform.localPosition.x < CubeScript.MovePastPos)
            {
                ThrowPoint = gameObject.transform.localPosition.x + 6f;
            }
            Instantiate( FireCubePrefav, new Vector3(ThrowPoint, gameObject.transform.localPosition.y + 7f, 0f), Quaternion.identity);            
        }          
    }        
    
}
