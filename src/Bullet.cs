/*
 * Fires hitscan shots from the centre of this object's camera and draws the ammo display. Fire
 * only raises a flag and plays a sound. The next Update uses the flag: it raycasts, spawns an
 * impact object, kills tagged animals and spends one round. Reload refills from the reserve, and
 * the loaded count is static, so every instance shares it.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
	
	public GameObject bulletTex1;
	public GameObject bulletTex2;
	
	RaycastHit hit;
	
	bool isFire;
	
	public bool isCount;

	/// <summary>
	/// Static, so it is shared by all instances; the first Fire sets it true and Start resets it to
	/// false.
	/// </summary>
	public static bool run;
	
	public int totalCounts = 60;
	
	/// <summary>
	/// Loaded rounds. The count is static, so every Bullet shares it, and Start does not reset it.
	/// </summary>
	public static int cocounts = 30;
	
	public int reloadTime = 3;
	
	public int reloadAmount = 10;
	
	private GUIText reloadText;
	
	public GUIStyle largeFont;
	public GUIStyle smallFont;
	
	private int gameStatusCheck;
	
	public DeerMovement deer;
	public Texture2D crosshair;
	public bool isDeath;

	void Start(){
		run = false;
		// Font sizes scale with screen width by integer division; for example, 1280 pixels gives
		// 64 and 53.
		largeFont.fontSize = Screen.width / 20;
		smallFont.fontSize = Screen.width / 24;
		
	}
	
	void ChangeGameStatusBullet(int num){
		gameStatusCheck = num;
	}
	
	void Update() {
		
		Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.forward) * 0, Color.green);
		
			// The flag is cleared before the raycast, so one Fire call produces at most one shot.
			if(cocounts >0 && isFire) {
				
				isFire = false;
				isDeath = false;
			
			    Ray ray = camera.ScreenPointToRay(new Vector3(Screen.width/2, Screen.height/2));
			    RaycastHit hit;
				
			    // Only colliders within 300 units count, and a miss still spends a round in the
			    // else branch.
			    if(Physics.Raycast(ray.origin, ray.direction * 1000, out hit,300))
			    {
					
			        // Terrain and untagged surfaces get bulletTex1. Animal tags get bulletTex2:
			        // Enemy calls WolfDeath on the root's WolfMovement, and every other animal tag
			        // calls DeerDeath on its DeerMovement.
			        if(hit.collider.name == "Terrain") {
			            Instantiate(bulletTex1, hit.point, Quaternion.FromToRotation(Vector3.forward, hit.normal));
			        }
			       
				
			        else if(hit.collider.tag == "Enemy") {
			            Instantiate(bulletTex2, hit.point, Quaternion.FromToRotation(Vector3.forward, hit.normal));
			            hit.transform.root.gameObject.GetComponent<WolfMovement>().WolfDeath();
						
			        }
					
					else if(hit.collider.tag =="Deer"){
						Instantiate(bulletTex2, hit.point, Quaternion.FromToRotation(Vector3.forward, hit.normal));
						hit.transform.root.gameObject.GetComponent<DeerMovement>().DeerDeath(); 
						 
					}
					else if(hit.collider.tag =="Rabbit"){
						Instantiate(bulletTex2, hit.point, Quaternion.FromToRotation(Vector3.forward, hit.normal));
						if(!isDeath){ 
								isDeath = true;
								hit.transform.root.gameObject.GetComponent<DeerMovement>().DeerDeath();
							}
						 
					}
					else if(hit.collider.tag =="Beer"){
						Instantiate(bulletTex2, hit.point, Quaternion.FromToRotation(Vector3.forward, hit.normal));
						hit.transform.root.gameObject.GetComponent<DeerMovement>().DeerDeath();
					}
					else if(hit.collider.tag =="Boar"){
						Instantiate(bulletTex2, hit.point, Quaternion.FromToRotation(Vector3.forward, hit.normal));
						hit.transform.root.gameObject.GetComponent<DeerMovement>().DeerDeath();
					}
			        else if(hit.collider.tag =="pig"){
						Instantiate(bulletTex2, hit.point, Quaternion.FromToRotation(Vector3.forward, hit.normal));
						hit.transform.root.gameObject.GetComponent<DeerMovement>().DeerDeath();
			        }
			        else if(hit.collider.tag =="Stag"){
						Instantiate(bulletTex2, hit.point, Quaternion.FromToRotation(Vector3.forward, hit.normal));
						hit.transform.root.gameObject.GetComponent<DeerMovement>().DeerDeath();
			        }
			        else{
			            Instantiate(bulletTex1, hit.point, Quaternion.FromToRotation(Vector3.forward, hit.normal));
			        }
					
			        cocounts--;
			    }
				
			    else
			    {
					cocounts--;
			   } 
		 }  
	}
	
	public void Fire() {
		if(cocounts > 0)
		{
			isFire = true;
			
			Debug.Log("Fire gonna happen");
			
			// isCount makes the LionSpawn message and the run flag happen only on the first shot
			// that fires.
			if(isCount == false)
			{ 
				 isCount = true;
				
				 GameObject.Find("Game_Manager").SendMessage("LionSpawn");
				
				 run = true;
			}
			 
			 GameObject.Find("__SoundsGame").SendMessage ("PlayFireSound");
		}
	}
	/// <summary>
	/// Works only when empty and the reserve holds a reload. For example, 0 loaded and 60 reserve
	/// become 10 loaded and 50 reserve.
	/// </summary>
	public void Reload() {
		if(cocounts < 1 && totalCounts >= reloadAmount)
		{
			GameObject.Find("__SoundsGame").SendMessage ("PlayReloadSound");
			isFire = false;
			cocounts += reloadAmount;
			totalCounts -= reloadAmount;		
		}
	}
	
	void OnGUI() {	
		GUI.DrawTexture(new Rect(Screen.width / 2 - 25, Screen.height / 2 - 25, 50, 50), crosshair);
		// The top edge is Screen.height/9 minus itself, which is zero, so the label sits at the
		// top. At 1280 wide it starts at x 1024.
		GUI.Label(new Rect(Screen.width / 1.25f, Screen.height / 9 - (Screen.height / 9), Screen.width / 9, Screen.height / 9), "Bullets: " + cocounts, smallFont); 
		// The Reload prompt shows whenever the loaded count is below one, even when the reserve is
		// empty.
		if (cocounts < 1) { 
			GUI.Label(new Rect(Screen.width / 2.6f, Screen.height / 3, Screen.width / 4, Screen.height / 7), "Reload", largeFont);
		}
	}
}
