using UnityEngine;

/// <summary>
/// On-screen fire button: a touch that begins on it calls Fire on the Bullet of the main camera.
/// </summary>
public class ShootBtn : MonoBehaviour 
{
	private int touchCount;
	public Texture2D shootTex;
	public Texture2D shootSelectorTex;	
	private bool ZoomIn;
	
	// Use this for initialization
	void  Start (){}
	
	// Update is called once per frame
	void  Update () 
	{
		// code for mobile device
			for(int x=0; x< Input.touchCount; x++){
			if(Input.GetTouch(x).phase == TouchPhase.Began)
			{
			    if(guiTexture.HitTest(Input.GetTouch(x).position)){				
				touchCount++;							
				// The main camera is looked up on each press, so the camera tagged MainCamera has
				// to carry a Bullet component.
				Camera.main.GetComponent<Bullet>().Fire();
				guiTexture.texture=shootSelectorTex;			
				}
				else			
				guiTexture.texture=shootTex;			
			}
			else			
			guiTexture.texture=shootTex;
			
			}
		
	
		
	}
}
