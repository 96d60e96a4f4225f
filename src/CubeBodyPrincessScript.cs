/*
 * Gives this object's mesh fixed UVs from V 12/32 to 16/32. Vertices 6, 7, 10 and 11 also use
 * PointX, which is 0 at start and becomes 1 once another script raises UvSetActive, after which
 * the UVs are rebuilt.
 */
using UnityEngine;

public class CubeBodyPrincessScript : MonoBehaviour {
	
	Vector2[] uv = new Vector2[24];
	float PointX;
	public static bool UvSetActive;
	void Start () {
        UvSetStart();
	}
	void Update () {
		if(UvSetActive){
			UvSetActive = false;
			PointX = 1f;
			UvSetStart();
		}
	}
	void UvSetStart(){
		
		uv [2].x = 21f / 32;
		uv [2].y = 16f / 32;
		uv [3].x = 20f / 32;
		uv [3].y = 16f / 32;
		uv [0].x = 21f / 32;
		uv [0].y = 12f / 32;
		uv [1].x = 20f / 32;
		uv [1].y = 12f / 32;
		uv [4].x = 17f / 32;
		uv [4].y = 12f / 32;
		uv [5].x = 16f / 32;
		uv [5].y = 12f / 32;
		uv [8].x = 17f / 32;
		uv [8].y = 16f / 32;
		uv [9].x = 16f / 32;
		uv [9].y = 16f / 32;

		uv [23].x = 21f / 32;
		uv [23].y = 16f / 32;
		uv [21].x = 20f / 32;
		uv [21].y = 16f / 32;
		uv [20].x = 21f / 32;
		uv [20].y = 12f / 32;
		uv [22].x = 20f / 32;
		uv [22].y = 12f / 32;
		uv [19].x = 21f / 32;
		uv [19].y = 16f / 32;
		uv [17].x = 20f / 32;
		uv [17].y = 16f / 32;
		uv [16].x = 21f / 32;
		uv [16].y = 12f / 32;
		uv [18].x = 20f / 32;
		uv [18].y = 12f / 32;

		uv [15].x = 18f / 32;
		uv [15].y = 12f / 32;
		uv [13].x = 17f / 32;
		uv [13].y = 12f / 32;
		uv [12].x = 18f / 32;
		uv [12].y = 16f / 32;
		uv [14].x = 17f / 32;
		uv [14].y = 16f / 32;
		
		// Example: PointX 0 puts vertices 6 and 10 at U 0.625 and vertices 7 and 11 at 0.75.
		// PointX 1 swaps these to 0.75 and 0.625, mirroring that face's image.
		uv [6].x = (5f + PointX) / 8;
		uv [6].y = 12f / 32;
		uv [7].x = (6f - PointX) / 8;
		uv [7].y = 12f / 32;
		uv [10].x = (5f + PointX) / 8;
		uv [10].y = 16f / 32;
		uv [11].x = (6f - PointX) / 8;
		uv [11].y = 16f / 32;

		MeshFilter body = gameObject.GetComponent<MeshFilter>();
		body.mesh.uv = uv;
	}
}
