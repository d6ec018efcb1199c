/*
 * A pickup that checks the player car's position every frame. When the car comes within gap (5) of
 * the pickup on both x and z, the pickup is marked collected, GameGUI and GameControl are
 * notified, and the object deactivates. Collected and anim are static, so all instances share
 * them, and Reset clears both.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class NitroBoost : MonoBehaviour {
	private Transform target ;
	private int gap;
	[System.NonSerialized]
	public static bool Collected;
	[System.NonSerialized]
	public static bool anim;
	public  NitroBoost(){
		gap = 5;
	}
	public virtual void Start () {
		// GameObject.Find returns null if no object has that name, and then reading .transform
		// throws.
		target = GameObject.Find(GameControl.PlayerCar).transform;
	}
	static public void  Reset (){
		anim = false;
		Collected = false;
	}
	public virtual void Update () {
		// The bounds are inclusive. With the pickup at x=10, a car at x=15 passes this check and a
		// car at x=16 does not.
		if(!(target.position.x > transform.position.x+gap))
			if(!(target.position.x < transform.position.x-gap))
				if(!(target.position.z > transform.position.z+gap))
					if(!(target.position.z < transform.position.z-gap))
						if(!Collected){
						// Because the flag is shared, one pickup blocks every other until OnEnable
						// or Reset clears it.
						Collected = true;
						GameGUI.GetInstance().dec();
						
						GameControl.NosCollected = true;
						gameObject.active = false;
					}
	}
	public virtual void OnEnable (){
		Collected = false;
	}
	public virtual IEnumerator  DestroyObject (){
		// This has to be started with StartCoroutine to take effect.
		yield return new WaitForSeconds(0.5f);
		gameObject.SetActive(false);
	}
	public virtual void Main (){}
}
