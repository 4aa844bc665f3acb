/*
 * Makes this copy trail flyingMan by 0.03 s. Each frame it stores flyingMan's x, y and rotation z,
 * then starts Okurepos, which applies them after the delay. The copy is shown and collides only
 * while flyNum is at least 2, and it blinks like the main character while flymanStar is 1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class flyingMan2 : MonoBehaviour {
	private GameObject FlyMan;
	
	private float xPos;
	private float yPos;
	private float zRot;
	
	public void  Start (){
		FlyMan=GameObject.Find("flyingMan");
	}
	
	private float timer;
	private float timer2;
	
	public void  Update (){
			xPos=FlyMan.transform.position.x;
			yPos=FlyMan.transform.position.y;
			zRot=FlyMan.transform.rotation.z;
			// A new coroutine starts every frame, so several overlap. Each one applies the pose
			// from the frame in which it began.
			StartCoroutine("Okurepos");
		
			// The second life is represented by this copy being visible.
			if(gameController.flyNum<2){
			gameObject.renderer.enabled = false;
			gameObject.collider.enabled=false;
		}else{
			gameObject.renderer.enabled = true;
			gameObject.collider.enabled=true;
		}
		
		 if(gameController.flymanStar==1&&gameController.flyNum>=2){
		
			timer+=Time.deltaTime;
			if(timer<0.1f)gameObject.renderer.enabled = false;
			if(timer>=0.1f&&timer<=0.2f)gameObject.renderer.enabled = true;
			if(timer>0.2f)timer=0;
		}
		if(gameController.flymanStar==0&&gameController.flyNum>=2)gameObject.renderer.enabled = true;
	}
	
	//coroutine
	public IEnumerator  Okurepos (){
		// The pose is copied into locals before the wait, because the next Update overwrites the
		// fields.
		float x = xPos;
		float y = yPos;
		float z = zRot;
		
		
			yield return new WaitForSeconds (0.03f);
			transform.position = new Vector3(x,transform.position.y,transform.position.z);
			transform.position = new Vector3(transform.position.x,y,transform.position.z);
			transform.rotation = new Quaternion(transform.rotation.x,transform.rotation.y,z,transform.rotation.w);
		
		
		
		
	}
}
