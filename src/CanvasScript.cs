/*
 * Drives an equipment panel with eight slots, A to H. EquipActive reads each slot's owned count
 * from PlayerPrefs and tints its image bright when owned and dark otherwise. It enables buttons
 * only for owned slots other than the selected one, saves the selected index EquipNum, and raises
 * CubeBodyChangeScript.ChangeWear so the body is retextured. The OnEquip handlers set the index
 * and refresh. Other scripts can request a refresh by setting the static EquipCheck, which is
 * served on the next Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasScript : MonoBehaviour {
    
    public Button EqBtnA;
    public Button EqBtnB;
    public Button EqBtnC;
    public Button EqBtnD;
    public Button EqBtnE;
    public Button EqBtnF;
    public Button EqBtnG;
    public Button EqBtnH;

    public RawImage RawA;
    public RawImage RawB;
    public RawImage RawC;
    public RawImage RawD;
    public RawImage RawE;
    public RawImage RawF;
    public RawImage RawG;
    public RawImage RawH;
    
    /// <summary>
    /// Holds the selected slot index, 0 to 7, as a float that is compared against whole-number
    /// literals. CubeBodyChangeScript also reads it to pick the texture row.
    /// </summary>
    public static float EquipNum;
    public static bool EquipCheck;
    public static int EquipA;
    public static int EquipB;
    public static int EquipC;
    public static int EquipD;
    public static int EquipE;
    public static int EquipF;
    public static int EquipG;
    public static int EquipH;


    
    void Start() {
        EquipNum=PlayerPrefs.GetFloat("EquipNum", 0f);
        EquipActive ();
        
    }
    void Update() {
        // The flag is cleared before the refresh, so one request causes exactly one refresh.
        if(EquipCheck){
			EquipCheck = false;
			
			EquipActive ();
		}
    }
    void EquipActive(){
        // Slot A defaults to 1, so it counts as owned on a fresh save; every other slot defaults
        // to 0.
        EquipA=PlayerPrefs.GetInt("EquipA", 1);
        EquipB=PlayerPrefs.GetInt("EquipB", 0);
        EquipC=PlayerPrefs.GetInt("EquipC", 0);
        EquipD=PlayerPrefs.GetInt("EquipD", 0);
        EquipE=PlayerPrefs.GetInt("EquipE", 0);
        EquipF=PlayerPrefs.GetInt("EquipF", 0);
        EquipG=PlayerPrefs.GetInt("EquipG", 0);
        EquipH=PlayerPrefs.GetInt("EquipH", 0);
        
        // All buttons start disabled so that only the checks below can enable them, which keeps
        // the selected slot disabled. Example: EquipNum 2 with EquipC 1 leaves C disabled but
        // bright, while an owned A becomes clickable.
        EqBtnA.interactable=false;
        EqBtnB.interactable=false;
        EqBtnC.interactable=false;
        EqBtnD.interactable=false;
        EqBtnE.interactable=false;
        EqBtnF.interactable=false;
        EqBtnG.interactable=false;
        EqBtnH.interactable=false;
        if(EquipA>0){
            if(EquipNum!=0f){
                EqBtnA.interactable=true;
            }
            RawA.color = new Color(1,1,1,1);    
        }else{
            RawA.color = new Color(0.2f,0.2f,0.2f,1);
        }
        if(EquipB>0){
            if(EquipNum!=1f){
                EqBtnB.interactable=true;
            }
            RawB.color = new Color(1,1,1,1); 
        }else{
            RawB.color = new Color(0.2f,0.2f,0.2f,1);
        }
        if(EquipC>0){
            if(EquipNum!=2f){
                EqBtnC.interactable=true;
            }
            RawC.color = new Color(1,1,1,1); 
        }else{
            RawC.color = new Color(0.2f,0.2f,0.2f,1);
        }
        if(EquipD>0){
            if(EquipNum!=3f){
                EqBtnD.interactable=true;
            }
            RawD.color = new Color(1,1,1,1); 
        }else{
            // Unowned slots D to F are tinted fully black, while A to C use a dark grey of 0.2.
            RawD.color = new Color(0f,0f,0f,1);
        }
        if(EquipE>0){
            if(EquipNum!=4f){
                EqBtnE.interactable=true;
            }
            RawE.color = new Color(1,1,1,1); 
        }else{
            RawE.color = new Color(0f,0f,0f,1);
        }
        if(EquipF>0){
            if(EquipNum!=5f){
                EqBtnF.interactable=true;
            }
            RawF.color = new Color(1,1,1,1); 
        }else{
            RawF.color = new Color(0f,0f,0f,1);
        }
        if(EquipG>0){
            // G and H also hide their buttons when unowned, unlike A to F, whose buttons stay
            // visible and disabled.
            EqBtnG.gameObject.SetActive(true);
            if(EquipNum !=6f){
                EqBtnG.interactable=true;
            }
            RawG.color = new Color(1,1,1,1); 
        }else{
            EqBtnG.gameObject.SetActive(false);
            RawG.color = new Color(0f,0f,0f,1);
        }
        if(EquipH>0){
            EqBtnH.gameObject.SetActive(true);
            if(EquipNum !=7f){
                EqBtnH.interactable=true;
            }
            RawH.color = new Color(1,1,1,1); 
        }else{
            EqBtnH.gameObject.SetActive(false);
            RawH.color = new Color(0f,0f,0f,1);
        }
        // The selection is saved on every refresh, including from Start, where it was just loaded.
        PlayerPrefs.SetFloat("EquipNum",EquipNum);
        CubeBodyChangeScript.ChangeWear=true;
        // GameManager.EquipNameActive is raised only while Time.timeScale is not 1.
        if(Time.timeScale!=1.0f ){
            GameManager.EquipNameActive = true;
            
        }
    }
    /// <summary>
    /// Each handler raises GameManager.TapSeActive, stores its slot index and refreshes. The
    /// handlers differ only in the index, from 0 for A to 7 for H.
    /// </summary>
    public void OnEquipA(){
        GameManager.TapSeActive = true;
        EquipNum=0f;
        EquipActive();
    }
    public void OnEquipB(){
        GameManager.TapSeActive = true;
        EquipNum=1f;
        EquipActive();
    }
     public void OnEquipC(){
         GameManager.TapSeActive = true;
        EquipNum=2f;
        EquipActive();
    }
    public void OnEquipD(){
        GameManager.TapSeActive = true;
        EquipNum=3f;
        EquipActive();
    }
    public void OnEquipE(){
        GameManager.TapSeActive = true;
        EquipNum=4f;
        EquipActive();
    }
    public void OnEquipF(){
        GameManager.TapSeActive = true;
        EquipNum=5f;
        EquipActive();
    }
    public void OnEquipG(){
        GameManager.TapSeActive = true;
        EquipNum=6f;
        EquipActive();
    }
    public void OnEquipH(){
        GameManager.TapSeActive = true;
        EquipNum=7f;
        EquipActive();
    }
}
