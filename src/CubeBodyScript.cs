/*
 * Builds UV coordinates that map every face of this object's mesh onto one row of a texture atlas,
 * chosen by the object's tag. The row is computed in Awake and assigned to the mesh in Start, so
 * the array is already filled when it is applied.
 */
using UnityEngine;

public class CubeBodyScript : MonoBehaviour {

	/// <summary>
	/// One UV per mesh vertex. Unity rejects a UV array whose length differs from the mesh's vertex
	/// count.
	/// </summary>
	Vector2[] uv = new Vector2[24];

	

	void Awake(){
		
		
		
		// Row bounds are counted in eighths of the texture height. Any tag other than the two
		// below keeps rows 1 to 2, so v runs from 0.125 to 0.25.
		float Y1=1;
		float Y2=2;
		
		
		if(this.gameObject.tag=="ArcherBody"){
			// Example: ArcherBody gives v from 2/8 = 0.25 to 3/8 = 0.375.
			Y1=2;
			Y2=3;
		}else if(this.gameObject.tag=="NinjaBody"){
			Y1=3;
			Y2=4;
		}
		//front
		
		uv[2].x= 5.0f/32;
		uv[2].y= Y2/8;
		
		uv[3].x= 4.0f/32;
		uv[3].y= Y2/8;
		
		uv[0].x= 5.0f/32;
		uv[0].y= Y1/8;
		
		uv[1].x= 4.0f/32;
		uv[1].y= Y1/8;
		//back
		uv[4].x= 1.0f/32;
		uv[4].y= Y1/8;
		uv[5].x= 0.0f/32;
		uv[5].y= Y1/8;
		uv[8].x= 1.0f/32;
		uv[8].y= Y2/8;
		uv[9].x= 0.0f/32;
		uv[9].y= Y2/8;
		//left
		uv[23].x= 5.0f/32;
		uv[23].y= Y2/8;
		uv[21].x= 4.0f/32;
		uv[21].y= Y2/8;
		uv[20].x= 5.0f/32;
		uv[20].y= Y1/8;
		uv[22].x= 4.0f/32;
		uv[22].y= Y1/8;
		//right
		uv[19].x= 5.0f/32;
		uv[19].y= Y2/8;
		uv[17].x= 4.0f/32;
		uv[17].y= Y2/8;
		uv[16].x= 5.0f/32;
		uv[16].y= Y1/8;
		uv[18].x= 4.0f/32;
		uv[18].y= Y1/8;
		//top
		uv[15].x= 2.0f/32;
		uv[15].y= Y1/8;
		uv[13].x= 1.0f/32;
		uv[13].y= Y1/8;
		uv[12].x= 2.0f/32;
		uv[12].y= Y2/8;
		uv[14].x= 1.0f/32;
		uv[14].y= Y2/8;
		//bottom
		uv[6].x= 8.0f/32;
		uv[6].y= Y1/8;
		uv[7].x= 4.0f/32;
		uv[7].y= Y1/8;
		uv[10].x= 8.0f/32;
		uv[10].y= Y2/8;
		uv[11].x= 4.0f/32;
		uv[11].y= Y2/8;
		
		
		
	}
	// Use this for initialization
	void Start () {
		
		MeshFilter mf=this.gameObject.GetComponent<MeshFilter>();
		// Reading MeshFilter.mesh gives this object its own mesh instance, so the UVs change only
		// this object and not a shared mesh.
		mf.mesh.uv=uv;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
