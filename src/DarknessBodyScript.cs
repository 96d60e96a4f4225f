using UnityEngine;

public class DarknessBodyScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	 void OnCollisionEnter(Collision other){
		// Touching the hero kills it; the death handling runs in the hero's update.
		if(other.gameObject.tag=="Cube"){
			CubeScript.DeadActive=true;
		}
		
		
		if(other.gameObject.tag=="Friends"){
			// Eaten allies leave the actor count.
			GameManager.ActorNum--;
			Destroy(other.gameObject);
		}
	}
}
