/*
 * Keeps one weapon active: index 0 at start, and keys 1 and 2 select index 0 or 1.
 */
using UnityEngine;
public class ChangedWeapon : MonoBehaviour {

	public GameObject[] weapons;

		void Start () {
			SelectWeapon(0);
		}

		void Update () {
			if(Input.GetKeyDown("1")) {
				SelectWeapon(0);
			}
			if(Input.GetKeyDown("2")) {
				SelectWeapon(1);
			}
		}

		void SelectWeapon (int index){
			foreach(GameObject weapon in weapons)
			{
				weapon.SetActive(false);
			}
			weapons[index].SetActive(true);
		}
}
