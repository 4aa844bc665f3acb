/*
 * Moves a pickup toward the player by lowering its z at the shared gameController.speed while
 * gameOn is 1 or 2, and removes it once z falls below 0.5. Touching the object named flyingMan
 * scores it, plays the SEcoin sound and destroys it.
 */
using UnityEngine;

[System.Serializable]
public class coin : MonoBehaviour {
	public void  Start (){
	
	
	}
	
	// Update is called once per frame
	public void  Update (){
		if(gameController.gameOn==1||gameController.gameOn==2){
			float z=transform.position.z-gameController.speed*Time.deltaTime;//前方に進む
			transform.position = new Vector3(transform.position.x,transform.position.y,z);
		
			if(transform.position.z<0.5f)Destroy(gameObject);
		
		}

	}
	public void  OnCollisionEnter ( Collision  collision  ){
		
		if(collision.gameObject.name=="flyingMan"){
			
			// The first 10 pickups each add 500 and increment coinGet with effect flag 1. From
			// then on each adds 1000 with flag 2, and coinGet stays at 10.
			if(gameController.coinGet<10){
				gameController.coinGet++;
				gameController.count+=500;
				gameController.coingetEf=1;
			}
			else{
				gameController.count+=1000;
				gameController.coingetEf=2;
			}
			
				GameObject.Find("SEcoin").SendMessage ("SeON");
				Destroy(gameObject);
		}
	}
}
