/*
 * Makes this copy trail flyingMan2 by 0.03 s, which puts it about 0.06 s behind flyingMan and
 * forms a chain. Each frame stores the leader's x, y and rotation z and starts a delayed Okurepos.
 * The copy is visible and collides only while flyNum is at least 3, and it blinks during the star
 * state.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class flyingMan3 : MonoBehaviour {
	private GameObject FlyMan2;
	
	private float xPos;
	private float yPos;
	private float zRot;
	
	public void  Start (){
		FlyMan2=GameObject.Find("flyingMan2");
	}
	
	private float timer;
	private float timer2;
	
	public void  Update (){
			xPos=FlyMan2.transform.position.x;
			yPos=FlyMan2.transform.position.y;
			zRot=FlyMan2.transform.rotation.z;
			// Starting one coroutine per frame keeps the lag constant, since each applies its own
			// frame's pose.
			StartCoroutine("Okurepos");
		
			// The third life is represented by this copy being visible.
			if(gameController.flyNum<3){
			gameObject.renderer.enabled = false;
			gameObject.collider.enabled=false;
		}else{
			gameObject.renderer.enabled = true;
			gameObject.collider.enabled=true;
		}
		
		 if(gameController.flymanStar==1&&gameController.flyNum>=3){
		
			timer+=Time.deltaTime;
			if(timer<0.1f)gameObject.renderer.enabled = false;
			if(timer>=0.1f&&timer<=0.2f)gameObject.renderer.enabled = true;
			if(timer>0.2f)timer=0;
		}
		if(gameController.flymanStar==0&&gameController.flyNum>=3)gameObject.renderer.enabled = true;
	}
	
	//coroutine
	public IEnumerator  Okurepos (){
		// The pose is captured before the wait so the next Update cannot change it.
		float x = xPos;
		float y = yPos;
		float z =zRot;
		
		
			yield return new WaitForSeconds (0.03f);
			transform.position = new Vector3(x,transform.position.y,transform.position.z);
			transform.position = new Vector3(transform.position.x,y,transform.position.z);
			transform.rotation = new Quaternion(transform.rotation.x,transform.rotation.y,z,transform.rotation.w);
		
		
		
		
	}
}
