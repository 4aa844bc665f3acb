/*
 * Sways the object's x between -3 and 3, one full cycle about every 4.2 seconds.
 */
using UnityEngine;

[System.Serializable]
public class yurayura : MonoBehaviour {
	
	void Start () {
	}
	
	void Update () {
		
		//左右に揺らぐ
		Vector3 pos = transform.position;
		pos.x = 0 +Mathf.Sin(Time.time*1.5f)*3;
		transform.position = pos;
		
	}
}
