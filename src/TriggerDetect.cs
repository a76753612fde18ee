/*
 * Forwards physics contacts from the object it sits on to the movement script on the other
 * object's root. Collisions with objects tagged Deer or Enemy, and overlaps with Deer_trigger or
 * Wolf_trigger, become ReceiveTrigger calls on DeerMovement or WolfMovement. Each call passes this
 * object's isDeer and isWall flags and a phase code: 0 for enter, 1 for stay, 2 for exit. It then
 * passes the other object and this one. Enter and exit also read TriggerDetect from the other
 * object, so both sides need one.
 */
using UnityEngine;

public class TriggerDetect : MonoBehaviour {
	
	//here you can see the two way for chek if the player or enemy collide with other trigger (Collider auto turn on is -> Is Trigger in the correct object)
	//we can use not only collider but also another gameobjects even player and trigger
	
	public bool isDeer = false;
	/// <summary>
	/// Passed on as the isWall argument; WolfMovement treats a wall contact as entering or leaving
	/// an area, and any other contact as a bite.
	/// </summary>
	public bool isWall = false;
	
	void Start () {
	
	}
	
	
	void Update () {
	
	}
	/// <summary>
	/// Enter is forwarded only across sides: the other object's isDeer must differ from this one's.
	/// Exit uses the same check.
	/// </summary>
	void OnCollisionEnter(Collision other) {
	if(other.transform.tag == "Deer" && isDeer != other.gameObject.GetComponent<TriggerDetect>().isDeer) {
			other.transform.root.GetComponent<DeerMovement>().ReceiveTrigger(isDeer,isWall,0,other.gameObject,gameObject);
		}else if(other.transform.tag == "Enemy" && isDeer != other.gameObject.GetComponent<TriggerDetect>().isDeer) {
			other.transform.root.GetComponent<WolfMovement>().ReceiveTrigger(isDeer,isWall,0,other.gameObject,gameObject);
		}
	}
	
	/// <summary>
	/// Stay has no isDeer comparison, so it forwards every frame of contact with any Deer or Enemy
	/// object, same side included.
	/// </summary>
	void OnCollisionStay(Collision other) {
		if(other.transform.tag == "Deer") {
			other.transform.root.GetComponent<DeerMovement>().ReceiveTrigger(isDeer,isWall,1,other.gameObject,gameObject);
		}else if(other.transform.tag == "Enemy") {
			other.transform.root.GetComponent<WolfMovement>().ReceiveTrigger(isDeer,isWall,1,other.gameObject,gameObject);
		}
	}
	
	void OnCollisionExit(Collision other) {
		if(other.transform.tag == "Deer" && isDeer != other.gameObject.GetComponent<TriggerDetect>().isDeer) {
			other.transform.root.GetComponent<DeerMovement>().ReceiveTrigger(isDeer,isWall,2,other.gameObject,gameObject);
		}else if(other.transform.tag == "Enemy" && isDeer != other.gameObject.GetComponent<TriggerDetect>().isDeer) {
			other.transform.root.GetComponent<WolfMovement>().ReceiveTrigger(isDeer,isWall,2,other.gameObject,gameObject);
		}
	}

	/// <summary>
	/// Same rule as the collision handlers but keyed on the _trigger tags; the phase codes are the
	/// same, so the receiver cannot tell a trigger from a collision.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if(other.transform.tag == "Deer_trigger" && isDeer != other.gameObject.GetComponent<TriggerDetect>().isDeer){
			other.transform.root.GetComponent<DeerMovement>().ReceiveTrigger(isDeer,isWall,0,other.gameObject,gameObject);
		}else if(other.transform.tag == "Wolf_trigger" && isDeer != other.gameObject.GetComponent<TriggerDetect>().isDeer){
			other.transform.root.GetComponent<WolfMovement>().ReceiveTrigger(isDeer,isWall,0,other.gameObject,gameObject);
		}
	}

	/// <summary>
	/// Like OnCollisionStay, this forwards every overlap frame without comparing sides.
	/// </summary>
	void OnTriggerStay(Collider other) {
		if(other.transform.tag == "Deer_trigger"){
			other.transform.root.GetComponent<DeerMovement>().ReceiveTrigger(isDeer,isWall,1,other.gameObject,gameObject);
		}else if(other.transform.tag == "Wolf_trigger"){
			other.transform.root.GetComponent<WolfMovement>().ReceiveTrigger(isDeer,isWall,1,other.gameObject,gameObject);
		}
	}
	
	void OnTriggerExit(Collider other) {
		if(other.transform.tag == "Deer_trigger" && isDeer != other.gameObject.GetComponent<TriggerDetect>().isDeer){
			other.transform.root.GetComponent<DeerMovement>().ReceiveTrigger(isDeer,isWall,2,other.gameObject,gameObject);
		}else if(other.transform.tag == "Wolf_trigger" && isDeer != other.gameObject.GetComponent<TriggerDetect>().isDeer){
			other.transform.root.GetComponent<WolfMovement>().ReceiveTrigger(isDeer,isWall,2,other.gameObject,gameObject);
		}
	}
	
	
}
