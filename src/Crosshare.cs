/*
 * Each frame, follows the aim button's ZoomIn flag to show either the normal or the zoomed
 * crosshair. It also tints the normal crosshair by what the forward ray hits.
 */
using UnityEngine;

public class Crosshare : MonoBehaviour
{

	public GUITexture crosshairTex;
	
	public GUITexture crosShareZoom;
	
	public Rect position;
	
	public static bool OriginalOn = true;
	
	RaycastHit hit;
	
	public AimBtn aim;
	
	private int gameStatusCheck;

	void Start ()
	{
		crosshairTex.color = Color.black;
	}
	
	void ChangeGameStatusCrosshair(int num)
	{
		gameStatusCheck = num;
	}
	
	void Update ()
	{
		if (aim.ZoomIn == true) {
			crosshairTex.enabled = false;
			crosShareZoom.enabled = true;
		} else {
			crosshairTex.enabled = true;
			crosShareZoom.enabled = false;
		}

		// The colour changes only when something is hit within 300 units; a miss keeps the last
		// colour, which is black at start.
		if (Physics.Raycast (transform.position, transform.TransformDirection (Vector3.forward), out hit, 300)) {
			if (hit.collider.tag == "Enemy") {
				crosshairTex.color = Color.red;
			} else {
				crosshairTex.color = Color.white;
			}
		}

	  
	}
	
	    
}
