/*
 * Makes this copy trail flyingManD by 0.03 s. It does this by storing that object's x, y and
 * rotation z each frame and starting Okurepos, which applies them after the wait. No life count or
 * blinking applies here.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class flyingMan2D : MonoBehaviour {
	private GameObject FlyMan;
	
	private float xPos;
	private float yPos;
	private float zRot;
	
	public void  Start (){
		FlyMan=GameObject.Find("flyingManD");
	}
	

	
	public void  Update (){
			xPos=FlyMan.transform.position.x;
			yPos=FlyMan.transform.position.y;
		zRot=FlyMan.transform.rotation.z;
			StartCoroutine("Okurepos");
				
	}
	
	//coroutine
	public IEnumerator  Okurepos (){
		// The pose is captured before yielding, so later frames cannot change this coroutine's
		// target.
		float x = xPos;
		float y = yPos;
		float z = zRot;
		
		
			yield return new WaitForSeconds (0.03f);
			transform.position = new Vector3(x,transform.position.y,transform.position.z);
			transform.position = new Vector3(transform.position.x,y,transform.position.z);
		transform.rotation = new Quaternion(transform.rotation.x,transform.rotation.y,z,transform.rotation.w);
		
		
		
		
	}
}
