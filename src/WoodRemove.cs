/*
 * Two seconds after this object stops touching a "Road"-tagged collider, it calls
 * GameManger.Instance.WoodRemove() once, unless road contact has resumed by then.
 */
using UnityEngine;
using System.Collections;

public class WoodRemove : MonoBehaviour {
	private bool Removed;
	private bool once=true;
	void Start () {
	
	}
	void OnCollisionExit(Collision col){
		if (col.gameObject.tag == "Road") {
			Removed=true;
			StartCoroutine(WaitForRemoved());
		}
	}

	IEnumerator WaitForRemoved(){
		yield return new WaitForSeconds(2);
		// Each road exit starts its own coroutine, so `once` keeps the call to a single time.
		if (Removed==true && once==true) {
			GameManger.Instance.WoodRemove();
			once=false;
		}
	}
	
	void OnCollisionEnter(Collision col){
		if (col.gameObject.tag == "Road") {
			
			Removed=false;
		}
	}
	
	void Update () {
	
	}
}
