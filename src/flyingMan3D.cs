/*
 * Makes this copy trail flyingMan2D by 0.03 s, which puts it about 0.06 s behind flyingManD. Each
 * frame stores the leader's x, y and rotation z and starts Okurepos, which applies them after the
 * delay, with no visibility rules.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class flyingMan3D : MonoBehaviour {
	private GameObject FlyMan2;
	
	private float xPos;
	private float yPos;
	private float zRot;
	
	public void  Start (){
		FlyMan2=GameObject.Find("flyingMan2D");
	}
	

	
	
	public void  Update (){
			xPos=FlyMan2.transform.position.x;
			yPos=FlyMan2.transform.position.y;
		zRot=FlyMan2.transform.rotation.z;
			StartCoroutine("Okurepos");
		
			
		
	}

//coroutine
	public IEnumerator  Okurepos (){
		// Locals freeze this frame's pose, so the coroutine is unaffected by later field updates.
		float x = xPos;
		float y = yPos;
		float z = zRot;
		
		
			yield return new WaitForSeconds (0.03f);
			transform.position = new Vector3(x,transform.position.y,transform.position.z);
			transform.position = new Vector3(transform.position.x,y,transform.position.z);
			transform.rotation = new Quaternion(transform.rotation.x,transform.rotation.y,z,transform.rotation.w);
		
		
		
		
	}
}
