/*
 * Moves a blinking star toward z 0.5 at a fixed 15 units per second every frame, whatever the game
 * state. Touching flyingManD plays SEstarmanD and destroys it without changing any gameController
 * state.
 */
using UnityEngine;

[System.Serializable]
public class starD : MonoBehaviour {
	
	float timer;
	
	void Start () {
		
	} 
	
	void Update () {
		
		//奥へ移動
		Vector3 pos = transform.position;
		// At 60 fps this is 0.25 units per frame.
		pos.z -= 15 * Time.deltaTime;
		transform.position = pos;
		if (transform.position.z<0.5){
			Destroy(this.gameObject);
		}
		
		//点滅
		timer += Time.deltaTime;
		if (timer<0.1){
			gameObject.renderer.enabled = false;	//非表示
		}else if (timer>=0.1 && timer<=0.2){
			gameObject.renderer.enabled = true;	//表示
		}else if (timer>0.2){
			timer = 0;
		}


	}
 
	//衝突判定
	void OnCollisionEnter(Collision collision) {
		
		//衝突がflyingManとの間だったら
		if(collision.gameObject.name =="flyingManD"){ 
			
			//サウンドを「スターマン」
			GameObject.Find("SEstarmanD").SendMessage("SeON");
			
			//自身が消える
			Destroy(this.gameObject);
		}
		
	}
	
}
