/*
 * Retextures the body and both hands by rewriting mesh UVs from the equipped slot, then reshapes
 * the five blade parts for that slot. The work runs only when the static ChangeWear flag is set,
 * either by Start here or by CanvasScript after a selection, and it raises
 * HeroImageScript.UvChange afterward. The texture is addressed as a grid of 32 columns by 8 rows,
 * and CanvasScript.EquipNum picks the row.
 */
using UnityEngine;

public class CubeBodyChangeScript : MonoBehaviour {
	/// <summary>
	/// Holds one UV per mesh vertex for the body. Unity rejects a uv array whose length differs
	/// from the mesh's vertex count, so these meshes must have 24 vertices.
	/// </summary>
	Vector2[] uv = new Vector2[24];
	/// <summary>
	/// Holds the same 24-entry layout for the hand meshes; both arrays are kept as fields and
	/// overwritten on each change.
	/// </summary>
	Vector2[] uvh = new Vector2[24];
	public static bool ChangeWear = false;
	
	public GameObject HandLeftObj;
	public GameObject HandRightObj;
	
	public GameObject CubladeA;
	public GameObject CubladeB;
	public GameObject CubladeC;
	public GameObject CubladeD;
	public GameObject CubladeE;
	void Start () {
		// Set at start so the first Update applies the current equipment before any selection is
		// made.
		ChangeWear = true; 
	}
	void Update () {
		// Checked every frame. Clearing the flag first means several requests raised before this
		// frame collapse into one rebuild.
		if(ChangeWear){
			ChangeWear = false;
			// SetA is the row's lower V edge and SetC its upper edge, exactly one row apart.
			// Example: EquipNum 3 gives V from 3/8 = 0.375 to 4/8 = 0.5.
			float SetA =CanvasScript.EquipNum;
			float SetC =CanvasScript.EquipNum +1;
			
			// Vertices 0 to 3 take one column, U from 4/32 = 0.125 to 5/32 = 0.15625. Each group
			// of four pairs two lower-row corners with two upper-row corners.
			uv [2].x = 1f* 5 / 32;
			uv [2].y = 1f * SetC / 8;
			uv [3].x = 1f * 4 / 32;
			uv [3].y = 1f * SetC / 8;
			uv [0].x = 1f * 5 / 32;
			uv [0].y = 1f * SetA / 8;
			uv [1].x = 1f * 4 / 32;
			uv [1].y = 1f * SetA / 8;
			// Vertices 4, 5, 8 and 9 use the first column, U from 0 to 1/32.
			uv [4].x = 1f * 1 / 32;
			uv [4].y = 1f * SetA / 8;
			uv [5].x = 1f * 0 / 32;
			uv [5].y = 1f * SetA / 8;
			uv [8].x = 1f * 1 / 32;
			uv [8].y = 1f * SetC / 8;
			uv [9].x = 1f * 0 / 32;
			uv [9].y = 1f * SetC / 8;
			
			// Vertices 16 to 23 repeat the mapping of vertices 0 to 3, so those faces show the
			// same column image.
			uv [23].x = 1f * 5 / 32;
			uv [23].y = 1f * SetC / 8;
			uv [21].x = 1f * 4 / 32;
			uv [21].y = 1f * SetC / 8;
			uv [20].x = 1f * 5 / 32;
			uv [20].y = 1f * SetA / 8;
			uv [22].x = 1f * 4 / 32;
			uv [22].y = 1f * SetA / 8;
			uv [19].x = 1f * 5 / 32;
			uv [19].y = 1f * SetC / 8;
			uv [17].x = 1f * 4 / 32;
			uv [17].y = 1f * SetC / 8;
			uv [16].x = 1f * 5 / 32;
			uv [16].y = 1f * SetA / 8;
			uv [18].x = 1f * 4 / 32;
			uv [18].y = 1f * SetA / 8;
			
			// Vertices 12 to 15 use the column from 1/32 to 2/32.
			uv [15].x = 1f * 2 / 32;
			uv [15].y = 1f * SetA / 8;
			uv [13].x = 1f * 1 / 32;
			uv [13].y = 1f * SetA / 8;
			uv [12].x = 1f * 2 / 32;
			uv [12].y = 1f * SetC / 8;
			uv [14].x = 1f * 1 / 32;
			uv [14].y = 1f * SetC / 8;
			
			// Vertices 6, 7, 10 and 11 span four columns, from 4/32 to 8/32, so that face samples
			// a region four times wider than the others.
			uv [6].x = 1f * 8 / 32;
			uv [6].y = 1f * SetA / 8;
			uv [7].x = 1f * 4 / 32;
			uv [7].y = 1f * SetA / 8;
			uv [10].x = 1f * 8 / 32;
			uv [10].y = 1f * SetC / 8;
			uv [11].x = 1f * 4 / 32;
			uv [11].y = 1f * SetC / 8;
			// Reading MeshFilter.mesh gives this object its own mesh copy, so the new UVs do not
			// affect other objects that share the mesh.
			MeshFilter body = gameObject.GetComponent<MeshFilter>();
			body.mesh.uv = uv;
			
			// The hands use columns 2 to 3 on every face, in the same row as the body.
			uvh [2].x = 1f * 3 / 32;
			uvh [2].y = 1f * SetC / 8;
			uvh [3].x = 1f * 2 / 32;
			uvh [3].y = 1f * SetC / 8;
			uvh [0].x = 1f * 3 / 32;
			uvh [0].y = 1f * SetA / 8;
			uvh [1].x = 1f * 2 / 32;
			uvh [1].y = 1f * SetA / 8;
			uvh [4].x = 1f * 3 / 32;
			uvh [4].y = 1f * SetA / 8;
			uvh [5].x = 1f * 2 / 32;
			uvh [5].y = 1f * SetA / 8;
			uvh [8].x = 1f * 3 / 32;
			uvh [8].y = 1f * SetC / 8;
			uvh [9].x = 1f * 2 / 32;
			uvh [9].y = 1f * SetC / 8;
			
			uvh [23].x = 1f * 3 / 32;
			uvh [23].y = 1f * SetC / 8;
			uvh [21].x = 1f * 2 / 32;
			uvh [21].y = 1f * SetC / 8;
			uvh [20].x = 1f * 3 / 32;
			uvh [20].y = 1f * SetA / 8;
			uvh [22].x = 1f * 2 / 32;
			uvh [22].y = 1f * SetA / 8;
			uvh [19].x = 1f * 3 / 32;
			uvh [19].y = 1f * SetC / 8;
			uvh [17].x = 1f * 2 / 32;
			uvh [17].y = 1f * SetC / 8;
			uvh [16].x = 1f * 3 / 32;
			uvh [16].y = 1f * SetA / 8;
			uvh [18].x = 1f * 2 / 32;
			uvh [18].y = 1f * SetA / 8;
			
			uvh [15].x = 1f * 3 / 32;
			uvh [15].y = 1f * SetA / 8;
			uvh [13].x = 1f * 2 / 32;
			uvh [13].y = 1f * SetA / 8;
			uvh [12].x = 1f * 3 / 32;
			uvh [12].y = 1f * SetC / 8;
			uvh [14].x = 1f * 2 / 32;
			uvh [14].y = 1f * SetC / 8;
			
			uvh [6].x = 1f * 3 / 32;
			uvh [6].y = 1f * SetA / 8;
			uvh [7].x = 1f * 2 / 32;
			uvh [7].y = 1f * SetA / 8;
			uvh [10].x = 1f * 3 / 32;
			uvh [10].y = 1f * SetC / 8;
			uvh [11].x = 1f * 2 / 32;
			uvh [11].y = 1f * SetC / 8;
			
			// Both hands receive the same array and show the same texture. Each hand object needs
			// a MeshFilter, or reading .mesh throws.
			MeshFilter handl = HandLeftObj.GetComponent<MeshFilter>();
			MeshFilter handr = HandRightObj.GetComponent<MeshFilter>();
			handl.mesh.uv = uvh;
			handr.mesh.uv = uvh;
			HeroImageScript.UvChange = true;
			// Each slot sets the local position and scale of the five blade parts. Z scale is
			// 0.32, 0.28, 0.24, 0.2 and 0.4 for parts A to E in every branch.
			if(SetA == 7f){
				CubladeA.transform.localPosition=new Vector3(4f,0f,0f);
				CubladeA.transform.localScale=new Vector3(8f,0.4f,0.32f);
				CubladeB.transform.localPosition=new Vector3(4.5f,-2.5f,0f);
				CubladeB.transform.localScale=new Vector3(6f,2f,0.28f);
				CubladeC.transform.localPosition=new Vector3(4.5f,2f,0f);
				CubladeC.transform.localScale=new Vector3(4f,1f,0.24f);
				CubladeD.transform.localPosition=new Vector3(5f,0f,0f);
				CubladeD.transform.localScale=new Vector3(1f,5f,0.2f);
				CubladeE.transform.localPosition=new Vector3(5f,0f,0f);
				CubladeE.transform.localScale=new Vector3(2f,2f,0.4f);
			}else if(SetA == 6f){
				CubladeA.transform.localPosition=new Vector3(-1f,-0.3f,0f);
				CubladeA.transform.localScale=new Vector3(2f,0.2f,0.32f);
				CubladeB.transform.localPosition=new Vector3(4f,0f,0f);
				CubladeB.transform.localScale=new Vector3(5f,1f,0.28f);
				CubladeC.transform.localPosition=new Vector3(4f,0f,0f);
				CubladeC.transform.localScale=new Vector3(0.5f,4f,0.24f);
				CubladeD.transform.localPosition=new Vector3(6f,-1f,0f);
				CubladeD.transform.localScale=new Vector3(1f,4f,0.2f);
				CubladeE.transform.localPosition=new Vector3(3f,0f,0f);
				CubladeE.transform.localScale=new Vector3(6f,0.3f,0.4f);
			}else if(SetA == 5f){
				CubladeA.transform.localPosition=new Vector3(4f,0f,0f);
				CubladeA.transform.localScale=new Vector3(1.5f,1.5f,0.32f);
				CubladeB.transform.localPosition=new Vector3(4f,0f,0f);
				CubladeB.transform.localScale=new Vector3(3f,0.5f,0.28f);
				CubladeC.transform.localPosition=new Vector3(4f,0f,0f);
				CubladeC.transform.localScale=new Vector3(0.5f,3f,0.24f);
				CubladeD.transform.localPosition=new Vector3(0f,0f,0f);
				CubladeD.transform.localScale=new Vector3(2f,2f,0.2f);
				CubladeE.transform.localPosition=new Vector3(2f,0f,0f);
				CubladeE.transform.localScale=new Vector3(5f,0.2f,0.4f);
			}else if(SetA == 4f){
				CubladeA.transform.localPosition=new Vector3(2f,0.5f,0f);
				CubladeA.transform.localScale=new Vector3(2f,3f,0.32f);
				CubladeB.transform.localPosition=new Vector3(4f,0.5f,0f);
				CubladeB.transform.localScale=new Vector3(6f,0.5f,0.28f);
				CubladeC.transform.localPosition=new Vector3(4f,-0.5f,0f);
				CubladeC.transform.localScale=new Vector3(5f,0.5f,0.24f);
				CubladeD.transform.localPosition=new Vector3(4f,1.5f,0f);
				CubladeD.transform.localScale=new Vector3(5f,0.5f,0.2f);
				CubladeE.transform.localPosition=new Vector3(2f,0.5f,0f);
				CubladeE.transform.localScale=new Vector3(3f,2f,0.4f);
			}else if(SetA == 3f){
				CubladeA.transform.localPosition=new Vector3(0.7f,-0.5f,0f);
				CubladeA.transform.localScale=new Vector3(2f,0.5f,0.32f);
				CubladeB.transform.localPosition=new Vector3(0.7f,-3f,0f);
				CubladeB.transform.localScale=new Vector3(0.5f,5f,0.28f);
				CubladeC.transform.localPosition=new Vector3(1.3f,3.5f,0f);
				CubladeC.transform.localScale=new Vector3(0.7f,5.5f,0.24f);
                CubladeD.transform.localPosition=new Vector3(1f,4f,0f);
				CubladeD.transform.localScale=new Vector3(0.5f,7f,0.2f);
				CubladeE.transform.localPosition=new Vector3(1f,0.5f,0f);
				CubladeE.transform.localScale=new Vector3(3f,0.7f,0.4f);
			}else if(SetA == 2f){
				CubladeA.transform.localPosition=new Vector3(-1f,0f,0f);
				CubladeA.transform.localScale=new Vector3(1f,1f,0.32f);
				CubladeB.transform.localPosition=new Vector3(3f,0f,0f);
				CubladeB.transform.localScale=new Vector3(5f,0.2f,0.28f);
				CubladeC.transform.localPosition=new Vector3(-1f,0.5f,0f);
				CubladeC.transform.localScale=new Vector3(0.5f,1.5f,0.24f);
				CubladeD.transform.localPosition=new Vector3(5f,0f,0f);
				CubladeD.transform.localScale=new Vector3(1f,0.5f,0.2f);
				CubladeE.transform.localPosition=new Vector3(1.5f,0f,0f);
				CubladeE.transform.localScale=new Vector3(0.5f,5f,0.4f);
			}else if(SetA == 1f){
				// Slot 1 has two layouts chosen by GameManager.CubeLancerLv. A level above 98
				// gives the larger one; for example, part E is 10 long instead of 9.
				if(GameManager.CubeLancerLv>98){
				CubladeA.transform.localPosition=new Vector3(4.5f,0f,0f);
				CubladeA.transform.localScale=new Vector3(0.5f,1f,0.32f);
				CubladeB.transform.localPosition=new Vector3(4.5f,0f,0f);
				CubladeB.transform.localScale=new Vector3(1f,1.5f,0.28f);
				CubladeC.transform.localPosition=new Vector3(5f,0f,0f);
				CubladeC.transform.localScale=new Vector3(3f,0.8f,0.24f);
				CubladeD.transform.localPosition=new Vector3(6f,0f,0f);
				CubladeD.transform.localScale=new Vector3(2f,0.4f,0.2f);
				CubladeE.transform.localPosition=new Vector3(1.5f,0f,0f);
				CubladeE.transform.localScale=new Vector3(10f,0.2f,0.4f);
				}else{
				CubladeA.transform.localPosition=new Vector3(4.5f,0f,0f);
				CubladeA.transform.localScale=new Vector3(0.3f,0.6f,0.32f);
				CubladeB.transform.localPosition=new Vector3(4.5f,0f,0f);
				CubladeB.transform.localScale=new Vector3(0.6f,1f,0.28f);
				CubladeC.transform.localPosition=new Vector3(5f,0f,0f);
				CubladeC.transform.localScale=new Vector3(1.5f,0.7f,0.24f);
				CubladeD.transform.localPosition=new Vector3(6f,0f,0f);
				CubladeD.transform.localScale=new Vector3(1f,0.4f,0.2f);
				CubladeE.transform.localPosition=new Vector3(1f,0f,0f);
				CubladeE.transform.localScale=new Vector3(9f,0.2f,0.4f);
				}
			}else{
				// Slot 0 and any index outside 1 to 7 fall through to this default layout.
				CubladeA.transform.localPosition=new Vector3(2.7f,0f,0f);
				CubladeA.transform.localScale=new Vector3(2.15f,0.5f,0.32f);
				CubladeB.transform.localPosition=new Vector3(2.7f,0f,0f);
			    CubladeB.transform.localScale=new Vector3(2.5f,0.8f,0.28f);
				CubladeC.transform.localPosition=new Vector3(3.8f,0f,0f);
			    CubladeC.transform.localScale=new Vector3(1f,0.5f,0.24f);
				CubladeD.transform.localPosition=new Vector3(4.14f,0f,0f);
			    CubladeD.transform.localScale=new Vector3(0.72f,0.2f,0.2f);
				CubladeE.transform.localPosition=new Vector3(2.3f,0f,0f);
			    CubladeE.transform.localScale=new Vector3(3.6f,0.2f,0.4f);
			}
		}
	}
}
