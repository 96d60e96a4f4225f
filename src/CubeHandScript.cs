/*
 * Maps every face of a hand mesh onto one atlas cell that is 1/32 of the texture wide. The tag
 * picks the row and may shift the column, and the UVs are computed in Awake and applied in Start.
 */
using UnityEngine;

public class CubeHandScript : MonoBehaviour {

	Vector2[] uvh = new Vector2[24];

	

	void Awake(){
		
		
		
		float Y1=1;
		float Y2=2;
		// xh is a column offset in 32nds of the texture width, and 0 keeps the cell at x from 2/32
		// to 3/32.
		float xh=0;
		
		if(this.gameObject.tag=="ArcherBody"){
			Y1=2;
			Y2=3;
		}else if(this.gameObject.tag=="NinjaBody" || this.gameObject.tag=="PrincessBody"){
			Y1=3;
			Y2=4;
			 if(this.gameObject.tag=="PrincessBody"){
                xh=16;
            }
		}
		

		// All six faces use the same four corner values, so every face shows the same single cell.
		uvh[2].x= (3.0f+xh)/32;
		uvh[2].y= Y2/8;
		
		uvh[3].x= (2.0f+xh)/32;
		uvh[3].y= Y2/8;
		
		uvh[0].x= (3.0f+xh)/32;
		uvh[0].y= Y1/8;
		
		uvh[1].x= (2.0f+xh)/32;
		uvh[1].y= Y1/8;
		
		
		
		uvh[4].x= (3.0f+xh)/32;
		uvh[4].y= Y1/8;
		uvh[5].x= (2.0f+xh)/32;
		uvh[5].y= Y1/8;
		
		uvh[8].x= (3.0f+xh)/32;
		uvh[8].y= Y2/8;
		
		uvh[9].x= (2.0f+xh)/32;
		uvh[9].y= Y2/8;
		
		//left
		uvh[23].x= (3.0f+xh)/32;
		uvh[23].y= Y2/8;
		uvh[21].x= (2.0f+xh)/32;
		uvh[21].y= Y2/8;
		uvh[20].x= (3.0f+xh)/32;
		uvh[20].y= Y1/8;
		uvh[22].x= (2.0f+xh)/32;
		uvh[22].y= Y1/8;
		//right
		uvh[19].x= (3.0f+xh)/32;
		uvh[19].y= Y2/8;
		uvh[17].x= (2.0f+xh)/32;
		uvh[17].y= Y2/8;
		uvh[16].x= (3.0f+xh)/32;
		uvh[16].y= Y1/8;
		uvh[18].x= (2.0f+xh)/32;
		uvh[18].y= Y1/8;
		//top
		uvh[15].x= (3.0f+xh)/32;
		uvh[15].y= Y1/8;
		uvh[13].x= (2.0f+xh)/32;
		uvh[13].y= Y1/8;
		uvh[12].x= (3.0f+xh)/32;
		uvh[12].y= Y2/8;
		uvh[14].x= (2.0f+xh)/32;
		uvh[14].y= Y2/8;
		//bottom
		uvh[6].x= (3.0f+xh)/32;
		uvh[6].y= Y1/8;
		uvh[7].x= (2.0f+xh)/32;
		uvh[7].y= Y1/8;
		uvh[10].x= (3.0f+xh)/32;
		uvh[10].y= Y2/8;
		uvh[11].x= (2.0f+xh)/32;
		uvh[11].y= Y2/8;
		
	}
	// Use this for initialization
	void Start () {
		
		MeshFilter mfh=this.gameObject.GetComponent<MeshFilter>();
		// Assigning through MeshFilter.mesh gives this object its own mesh instance, so other
		// hands keep their UVs.
		mfh.mesh.uv=uvh;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
