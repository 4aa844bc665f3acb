/*
 * Scrolls an obstacle toward the player at gameController.speed while gameOn is 1 or 2, and
 * destroys it once z falls below 0.5.
 */
using UnityEngine;

[System.Serializable]
public class cube : MonoBehaviour {
	public void Start (){
		
		
		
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
			// While flymanStar is 0, a hit costs one flyNum, plays SEflydown and sets flymanEf.
			// While it is 1, the obstacle is just removed.
			if(gameController.flymanStar==0){
				
				gameController.flyNum-=1;
				GameObject.Find("SEflydown").SendMessage ("SeON");
				gameController.flymanEf=1;
			}
			Destroy(gameObject);
		}
	}
	
}
