/*
 * Turns each new touch on this object's GUI texture into a zoom toggle. ZoomIn flips, and the main
 * camera is sent ZoomIn or ZoomOut to match the new state.
 */
using UnityEngine;

public class AimBtn : MonoBehaviour
{
	public Texture2D AimTexture;
	public bool ZoomIn;
	
	private bool IsTouch;
	
	private void Start ()
	{
		ZoomIn = false;
	}
	
	private int touchCount;

	
	private void Update()
	{	
		for(int i = 0; i < Input.touchCount; ++i) 
		{
            if (Input.GetTouch(i).phase.Equals(TouchPhase.Began))
			{
			    if(guiTexture.HitTest( Input.GetTouch(i).position )) 
				{
					touchCount++;
					
					 ZoomIn = !ZoomIn;
					 
					 IsTouch = true;
			    }
			}
		
			if(IsTouch)
			{
				IsTouch = false;
				
				if(ZoomIn)
				{
					Camera.main.gameObject.SendMessage("ZoomIn");
				}
				
				else
				{
					Camera.main.gameObject.SendMessage("ZoomOut");
				}
			}
		}
	}
}
