/*
 * Same scroll-and-collect movement as the scored pickup, but at a fixed 15 units per second
 * whatever gameOn is. It reacts only to flyingManD, and it changes no score.
 */
using UnityEngine;

[System.Serializable]
public class coinD : MonoBehaviour {
	public void  Start (){
		
		
	}
	
	// Update is called once per frame
	public void  Update (){
		float z=transform.position.z-15*Time.deltaTime;//前方に進む
		transform.position = new Vector3(transform.position.x,transform.position.y,z);
		if(transform.position.z<0.5f)Destroy(gameObject);
		
	}
	public void  OnCollisionEnter ( Collision  collision  ){
		
		// A hit only plays the SEcoinD sound and removes the pickup.
		if(collision.gameObject.name=="flyingManD"){
			GameObject.Find("SEcoinD").SendMessage ("SeON");
			Destroy(gameObject);
		}
	}
}
