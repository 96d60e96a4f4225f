/*
 * Follows the object named "Cube" with this camera. X tracks the target each frame with a +3
 * offset, and Y moves only when the target leaves a ±5 band. Static one-shot flags set by other
 * scripts reset Y or set the zoom.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {
    public Transform Target;  //追跡したいオブジェクトのTransform
    private float CameraPosX;
    private float CameraPosY;
    public static bool CameraResetActive = false;
    public static bool CameraZoomInActive;
    public static bool CameraZoomOutActive;




    void Start () {
        Target = GameObject.Find ("Cube").transform;
        CameraPosY = this.gameObject.transform.localPosition.y;
    }
    void Update () {
        //Targetの座標求める
        if(Target.localPosition.y > -6f){
            CameraPosX = Target.localPosition.x;
            // Example: with camera Y at 20 and the target at 14, 14 < 15, so Y becomes 19.
            if(Target.localPosition.y < CameraPosY - 5f ){
                CameraPosY = Target.localPosition.y + 5f;
            
            }else if(Target.localPosition.y > CameraPosY + 5f){
                CameraPosY = Target.localPosition.y - 5f;
            }
        }
        if(CameraResetActive){
            CameraResetActive = false;
            CameraPosY = 55f;
        }
        
        if(CameraZoomInActive){
            CameraZoomInActive = false;
            this.gameObject.GetComponent<Camera>().orthographicSize = 10f;
        }
        if(CameraZoomOutActive){
            CameraZoomOutActive = false;
            this.gameObject.GetComponent<Camera>().orthographicSize = 16f;

        }
        if (CameraPosX != this.gameObject.transform.localPosition.x){
            //カメラの座標反映
            this.gameObject.transform.localPosition = new Vector3 (CameraPosX + 3f, CameraPosY, -10f);
        }
    }
}
