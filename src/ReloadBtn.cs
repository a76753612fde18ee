using UnityEngine;

/// <summary>
/// On-screen reload button: a touch that begins on its GUITexture reloads the bullet and shows the
/// pressed texture.
/// </summary>
public class ReloadBtn : MonoBehaviour 
{
	private int touchCount;
	public Texture2D reloadTex;
	public Texture2D reloadSelectorTex;
	public Bullet bullet;
	
	// Use this for initialization
	void  Start(){}
	
	// Update is called once per frame
	void  Update () 
	{
		// code for mobile device
			for(int x=0; x< Input.touchCount; x++){
			// Checks every touch in the frame, so a later touch that misses the button resets the
			// texture that an earlier hit on it set.
			if(Input.GetTouch(x).phase == TouchPhase.Began)
			{
			    if(guiTexture.HitTest(Input.GetTouch(x).position)){				
				touchCount++;							
				bullet.Reload();
				guiTexture.texture=reloadSelectorTex;			
				}
				else
				guiTexture.texture=reloadTex;		
			}
			else
			guiTexture.texture=reloadTex;
			}
		
	}
}
