/*
 * Scales X by the life fraction, so changeLife(0.5) gives local scale (0.4, 0.04, 1).
 */
using UnityEngine;

public class BloodWidth :MonoBehaviour{

	Vector3 v3 = new Vector3(0.8f,0.04f,1);
	void Start(){
	}

	void Update(){
	}
	public void changeLife(float i){
		v3.Set(0.8f * i,0.04f,1);
		transform.localScale = v3;
	}
}
