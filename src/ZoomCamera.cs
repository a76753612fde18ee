using UnityEngine;

/// <summary>
/// Only the camera's field of view changes here. A smaller angle means a closer view.
/// </summary>
public class ZoomCamera : MonoBehaviour {


	private bool zoomedIn; // keep track of whether camera is zoomed or not
	public int zoom = 20; //preference for zoom-in value, larger = closer
	public int normal = 60;//preference for normal view, smaller = more zoomed out
	public float smooth = 5;//preference for smoothness, larger = faster zoom speed
	
	void Start () {	
	}
	
	void Update () {
	
	}
	void ZoomIn() {
		//define how to zoom in
		camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, zoom, Time.deltaTime*smooth);
	}
	void ZoomOut() {
		//define how to zoom out
		camera.fieldOfView= Mathf.Lerp(camera.fieldOfView, normal, Time.deltaTime*smooth);
	}
}
