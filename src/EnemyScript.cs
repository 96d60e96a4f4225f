/*
 * Drives one enemy cube through its life. Awake picks a display name and builds per-vertex texture
 * coordinates from its scale and PointA/PointB. Start applies those coordinates to the mesh and
 * scales health and experience value by level and by how far CubeScript.MovePastPos has advanced.
 * OnCollisionEnter steers the enemy, applies weapon damage and reports hits and defeats. All
 * shared state goes through static fields: it reads CubeScript.DeadActive, GravityActive and
 * MovePastPos, and writes GameManager counters, sound flags, saved experience and the EnemyStr
 * message with its display timer EnemyHpClearCt.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour
{
    /// <summary>
    /// Selects the steering in OnCollisionEnter: 1 pushes left, 2 moves toward
    /// CubeScript.MovePastPos, 3 keeps the enemy about 20 units to the right of it, and any other
    /// value only gets the -0.2 velocity reset.
    /// </summary>
    public int MovePattern;   
    public GameObject ParticleBeatPrefav;
    public GameObject ParticleHitPrefav;
    public GameObject ParticleDmgPrefav;
    /// <summary>
    /// Texture row and lower v bound (PointA/4); Awake compares it with exactly 3, 2 and 1, and any
    /// other value falls through to the last name in each group.
    /// </summary>
    public float PointA;    
    /// <summary>
    /// One entry per mesh vertex; Unity rejects a uv array whose length differs from the mesh's
    /// vertex count, so the mesh this is assigned to must have 24 vertices.
    /// </summary>
    private Vector2[] uv = new Vector2[24];    
    /// <summary>
    /// Experience granted on a lethal hit and printed in the defeat message; Start multiplies
    /// HealthPoint by it before rescaling it for large enemies.
    /// </summary>
    public int LvPoint = 1;   
    public int HealthPoint = 1;    
    /// <summary>
    /// Upward force applied on every contact with a Ground-tagged object, which makes the enemy
    /// bounce.
    /// </summary>
    public float JumpNum = 1600f;               
    /// <summary>
    /// Upper v bound of the texture tile, as PointB/4.
    /// </summary>
    public float PointB = 1f;   
    /// <summary>
    /// Receives a "! x" suffix on a lethal hit, where the letter depends on the weapon, before it
    /// is shown in the defeat message.
    /// </summary>
    string EnemyName = string.Empty; 

    void Awake()
    {          
        float SubuPoint = 0f;
        float PointC = 1f;
        float PointD = 2f;
        // Scale above 3 marks a large enemy here and in Start and OnCollisionEnter; it moves the
        // texture columns from 1..2 to 3..4 and selects the second name set.
        if(gameObject.transform.localScale.x > 3f)
        {
            SubuPoint = 2f;
            PointC = 3f;
            PointD = 4f;
            if(PointA == 3f)  
            {
                EnemyName = "DEMON-GUY";
            }else if(PointA == 2f)  
            {
                EnemyName = "EVIL-GUY";
            }else if(PointA == 1f)  
            {
                EnemyName = "TOUGH-GUY";
            }else{  
                EnemyName = "RED-GUY";
            }    
        }else{
            if(PointA == 3f)  
            {
                EnemyName = "THE-GUY-POWER";
            }else if(PointA == 2f)  
            {
                EnemyName = "HORN-GUY";
            }else if(PointA == 1f)  
            {
                EnemyName = "BANANA-HEAD";
            }else{  
                EnemyName = "GREEN-GUY";
            }            
        }
                
        // Each vertex takes u from column PointC or PointD and v from row PointA or PointB, all
        // over 4; a small enemy with PointA 0 and PointB 1 spans u 0.25 to 0.5 and v 0 to 0.25.
        uv[2].x = PointD / 4f;
        uv[2].y = PointB / 4f;
        uv[3].x = PointC / 4f;
        uv[3].y = PointB / 4f;        
        uv[0].x = PointD / 4f;
        uv[0].y = PointA / 4f;
        uv[1].x = PointC / 4f;
        uv[1].y = PointA / 4f; 
        uv[4].x = PointD / 4f;
        uv[4].y = PointA / 4f;
        uv[5].x = PointC / 4f;
        uv[5].y = PointA / 4f;       
        uv[8].x = PointD / 4f;
        uv[8].y = PointB / 4f;
        uv[9].x = PointC / 4f;
        uv[9].y = PointB / 4f; 
        uv[23].x = PointD / 4f;
        uv[23].y = PointB / 4f;
        uv[21].x = PointC / 4f;
        uv[21].y = PointB / 4f; 
        uv[20].x = PointD / 4f;
        uv[20].y = PointA / 4f;
        uv[22].x = PointC / 4f;
        uv[22].y = PointA / 4f;              

        uv[19].x = PointD / 4f;
        uv[19].y = PointB / 4f;
        uv[17].x = PointC / 4f;
        uv[17].y = PointB / 4f;    
        uv[16].x = PointD / 4f;
        uv[16].y = PointA / 4f;
        uv[18].x = PointC / 4f;
        uv[18].y = PointA / 4f; 
        uv[15].x = PointD / 4f;
        uv[15].y = PointA / 4f;
        uv[13].x = PointC / 4f;
        uv[13].y = PointA / 4f;       
        uv[12].x = PointD / 4f;
        uv[12].y = PointB / 4f;
        uv[14].x = PointC / 4f;
        uv[14].y = PointB / 4f;                         

        // These four vertices span from SubuPoint to PointC instead, so a small enemy uses u 0 to
        // 0.25 and a large one u 0.5 to 0.75 for them.
        uv[6].x = PointC / 4f;
        uv[6].y = PointA / 4f;
        uv[7].x = SubuPoint / 4f;
        uv[7].y = PointA / 4f;    
        uv[10].x = PointC / 4f;
        uv[10].y = PointB / 4f;
        uv[11].x = SubuPoint / 4f;
        uv[11].y = PointB / 4f;        
    }

	// Use this for initialization
	void Start () {

        // Reading meshFilter.mesh gives this object its own mesh instance, so the new UVs do not
        // change other enemies sharing the asset; uv is already filled because Awake runs before
        // Start.
        MeshFilter meshFilter = gameObject.GetComponent<MeshFilter>();        
        meshFilter.mesh.uv = uv;   

        GameManager.ActorNum++;
        // One extra multiple per 400 units of progress: MovePastPos 900 gives 3, so a large enemy
        // with HealthPoint 2 and LvPoint 3 ends with 2*3*3 = 18 HP and LvPoint (3+3)*2 = 12.
        int RepeatCt = Mathf.FloorToInt(CubeScript.MovePastPos / 400f) + 1;
        HealthPoint = HealthPoint * LvPoint; 
        if(gameObject.transform.localScale.x > 3f)
        {  
            HealthPoint = HealthPoint * RepeatCt;       
            LvPoint = (LvPoint + RepeatCt) * 2;
        }             
    }
	
	// Update is called once per frame
	void Update () {        

        // An enemy that falls below -30 leaves the actor count and is removed without any
        // experience or defeat message.
        if(gameObject.transform.localPosition.y < -30f)
        {
            GameManager.ActorNum--;
            if(!CubeScript.DeadActive && CubeScript.GravityActive)
            {
                // Gives the on-screen enemy message a short 30-step timer while play is active.
                GameManager.EnemyHpClearCt = 30;
            }
            // Scale exactly 8 is the final boss; losing it by falling resets DefeatLastBoss unless
            // it already reached 2.
            if(gameObject.transform.localScale.x == 8f && GameManager.DefeatLastBoss < 2)
            {
                GameManager.DefeatLastBoss = 0;
            }
            Destroy(gameObject);
        }       
	}

    void OnCollisionEnter(Collision other) {  

        // Collisions are ignored entirely unless CubeScript.DeadActive or GravityActive is set.
        if(!CubeScript.DeadActive && !CubeScript.GravityActive)
        {
            return;
        }

        // Right after this reset to -0.2 the speed check in patterns 1 and 2 passes, so a push of
        // 10 gives -10.2 or 9.8.
        gameObject.GetComponent<Rigidbody>().velocity = new Vector3(-0.2f, 0f, 0f);        
        if(MovePattern == 1)
        {
            if(gameObject.GetComponent<Rigidbody>().velocity.x > -1f)
            {
                gameObject.GetComponent<Rigidbody>().velocity = gameObject.GetComponent<Rigidbody>().velocity + new Vector3(-10f, 0f, 0f);
            }
        }else if(MovePattern == 2)
        {
            // When MovePastPos equals the enemy's x, neither branch runs and only the reset
            // velocity remains.
            if(CubeScript.MovePastPos < gameObject.transform.localPosition.x)
            {
                if(gameObject.GetComponent<Rigidbody>().velocity.x > -1f)
                {
                    gameObject.GetComponent<Rigidbody>().velocity = gameObject.GetComponent<Rigidbody>().velocity + new Vector3(-10f, 0f, 0f);
                }
            }else if(CubeScript.MovePastPos > gameObject.transform.localPosition.x)
            {
                if(gameObject.GetComponent<Rigidbody>().velocity.x < 1f)
                {
                    gameObject.GetComponent<Rigidbody>().velocity = gameObject.GetComponent<Rigidbody>().velocity + new Vector3(10f, 0f, 0f);
                }
            }
        }else if(MovePattern == 3)
        {
            // Pattern 3 pushes by 7 without a speed check, toward the point where MovePastPos sits
            // 20 units left of the enemy.
            if(CubeScript.MovePastPos < gameObject.transform.localPosition.x - 20f)
            {
                gameObject.GetComponent<Rigidbody>().velocity = gameObject.GetComponent<Rigidbody>().velocity + new Vector3(-7f, 0f, 0f);
            }else if(CubeScript.MovePastPos > gameObject.transform.localPosition.x - 20f)
            {
                gameObject.GetComponent<Rigidbody>().velocity = gameObject.GetComponent<Rigidbody>().velocity + new Vector3(7f, 0f, 0f);
            }
        }
        
        // Dmg stays 0 for any tag not listed below, and only a positive Dmg leads to a hit or
        // defeat later on.
        int Dmg = 0;     
        //剣 
        if(other.gameObject.tag == "CubladeKnife" && HealthPoint > 0)//倒せる場合だけ表示   
        {
            // With CubeNinjaLv 5, Dmg is 10: an enemy with 8 HP is lethal, so experience is added,
            // saved and the name marked, while one with 12 HP only gets a 100 upward push; at
            // level 99 no experience is given even on a lethal hit.
            Dmg = GameManager.CubeNinjaLv * 2;
            if(HealthPoint <= Dmg && GameManager.CubeNinjaLv < 99)
            {
                GameManager.CubeNinjaExp = GameManager.CubeNinjaExp + LvPoint;
                PlayerPrefs.SetInt("CubeNinjaExp", GameManager.CubeNinjaExp);
                EnemyName = EnemyName + "! d";                
            }else{
                gameObject.GetComponent<Rigidbody>().AddForce(0f, 100f, 0f);            
            }
        }else if(other.gameObject.tag == "CubladeArrow" && HealthPoint > 0)//倒せる場合だけ表示   
        {
            Dmg = GameManager.CubeArcherLv;
            if(HealthPoint <= Dmg && GameManager.CubeArcherLv < 99)
            {
                GameManager.CubeArcherExp = GameManager.CubeArcherExp + LvPoint;
                PlayerPrefs.SetInt("CubeArcherExp", GameManager.CubeArcherExp);       
                EnemyName = EnemyName + "! c"; 
            }else{
                gameObject.GetComponent<Rigidbody>().AddForce(0f, 200f, 0f);
            }
        }else if(other.gameObject.tag == "CubladeLance" && HealthPoint > 0)//倒せる場合だけ表示   
        {
            Dmg = GameManager.CubeLancerLv;
            if(HealthPoint <= Dmg && GameManager.CubeLancerLv < 99)
            {
                GameManager.CubeLancerExp = GameManager.CubeLancerExp + LvPoint;
                PlayerPrefs.SetInt("CubeLancerExp", GameManager.CubeLancerExp);   
                EnemyName = EnemyName + "! b";                   
            }else{
                gameObject.GetComponent<Rigidbody>().AddForce(0f, 600f, 0f);
            }
        }else if(other.gameObject.tag == "CubladeEdge" && HealthPoint > 0)//倒せる場合だけ表示   
        {
            // While SpinActive is 0, Dmg is 0, so the edge only pushes the enemy up and deals no
            // damage.
            Dmg = GameManager.CubeLv * CubeSpinBodyScript.SpinActive;          
            if(HealthPoint <= Dmg && GameManager.CubeLv < 99)
            {
                GameManager.CubeExp = GameManager.CubeExp + LvPoint;
                PlayerPrefs.SetInt("CubeExp", GameManager.CubeExp); 
                EnemyName = EnemyName + "! a";                 
            }else{
                gameObject.GetComponent<Rigidbody>().AddForce(0f, 400f, 0f);
            }
        } else if(other.gameObject.tag == "FireCube" && HealthPoint > 0)//倒せる場合だけ表示   
        {
            Dmg = GameManager.CubeLv * 3;            
            if(HealthPoint <= Dmg && GameManager.CubeLv < 99)
            {
                GameManager.CubeExp =GameManager.CubeExp + LvPoint;
                PlayerPrefs.SetInt("CubeExp", GameManager.CubeExp);   
                EnemyName = EnemyName + "! a";                   
            }else{
                gameObject.GetComponent<Rigidbody>().AddForce(0f, 400f, 0f);
            }
            // The fire cube that hit the enemy is removed whether or not the hit was lethal.
            Destroy(other.gameObject);
        }                 

        // This chain runs on every collision regardless of damage; weapon tags fall through to the
        // final branch and spawn hit particles.
        if(other.gameObject.tag == "CubeDmgArea")
        {
            CubeScript.DeadActive = true;
        }else if(other.gameObject.tag == "FriendsDmgArea")
        {
            GameManager.FriendOutSeActive = true; 
            GameManager.ActorNum--;
            Instantiate( ParticleDmgPrefav,gameObject.transform.localPosition,Quaternion.identity);         
            // Removes the parent of the touched collider, which takes out the whole friend object.
            Destroy(other.gameObject.transform.parent.gameObject);
        }else if(other.gameObject.tag == "Ground")
        {            
            gameObject.GetComponent<Rigidbody>().AddForce(0f, JumpNum, 0f);
        }else if(other.gameObject.tag == "Cube" || other.gameObject.tag == "Friends")
        {            
            GameManager.JumpSeActive = true;
        }else if(other.gameObject.tag != "Enemy"){            
            Instantiate( ParticleHitPrefav,gameObject.transform.localPosition,Quaternion.identity);            
        } 
        
        //ラスボス戦    
        if(GameManager.DefeatLastBoss == 2)
        {
            // Once the final boss is beaten, any counted collision is lethal: HP 5 gives Dmg 6 and
            // leaves -1.
            Dmg = HealthPoint + 1;
        }     
        HealthPoint = HealthPoint - Dmg;//敵HP    
        //倒した      
        if(HealthPoint < 1 && Dmg > 0)
        {            
            Dmg = 0;

            GameManager.ActorNum--;
            if(gameObject.transform.localScale.x > 3f)
            {
                GameManager.BossOutSeActive = true;
                Instantiate( ParticleBeatPrefav,gameObject.transform.localPosition,Quaternion.identity);
            }else{            
                GameManager.BeatSeActive = true;
            }
            
            if(!CubeScript.DeadActive && !CubeScript.GravityActive)
            {
                GameManager.EnemyStr = string.Empty;  
            }else{
                // Message priority: the final boss shows for 210 steps, large enemies replace a
                // message only when its timer is under 120, and others only when it is under 71,
                // so a lower-priority defeat does not overwrite a running boss message.
                if(gameObject.transform.localScale.x == 8f)
                {  
                    GameManager.EnemyStr = "BEAT FINAL BOSS! CONGRATS! +" + LvPoint.ToString() + "EXP  ";                      
                    GameManager.DefeatLastBoss = 2;
                    GameManager.EnemyHpClearCt = 210;
                }else if(gameObject.transform.localScale.x > 3f && GameManager.EnemyHpClearCt < 120)
                {                  
                    GameManager.EnemyStr = "DEFEAT " + EnemyName + "+" + LvPoint.ToString() + "EXP  "; 
                    GameManager.EnemyHpClearCt = 120;
                }else if(GameManager.DefeatLastBoss != 2 && GameManager.EnemyHpClearCt < 71)
                {                  
                    GameManager.EnemyStr = "DEFEAT " + EnemyName + "+" + LvPoint.ToString() + "EXP  "; 
                    GameManager.EnemyHpClearCt = 70; 
                }
                GameManager.EnemyDmgActive = true;
            }
            // The enemy is removed right after its defeat is reported, so ActorNum is lowered only
            // once.
            Destroy(gameObject);

        }else if(Dmg > 0){

            // A non-lethal hit shows remaining HP for 70 steps, but only when no higher-priority
            // message is still running.
            GameManager.HitSeActive = true;  

            if(!CubeScript.DeadActive && !CubeScript.GravityActive)
            {
                GameManager.EnemyStr = string.Empty;  
            }else{                  
                if(GameManager.DefeatLastBoss != 2 && GameManager.EnemyHpClearCt < 71)
                {                  
                    GameManager.EnemyStr = EnemyName + " HP:" + HealthPoint.ToString() + "  "; 
                    GameManager.EnemyDmgActive = true;
                    GameManager.EnemyHpClearCt = 70; 
                }
            }
        }         
    }       
    
}
