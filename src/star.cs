/*
 * Moves a blinking star toward the player while gameController.gameOn is 1 or 2. On touching
 * flyingMan it sets gameController.flymanStar to 1, resets gameController.starTimer, plays the
 * SEstarman sound and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class star : MonoBehaviour {
	
	float timer;
	
	void Start () {
	}
	
	void Update () {
		
		if (gameController.gameOn==1 || gameController.gameOn==2) {
			
			//奥へ移動
			Vector3 pos = transform.position;
			pos.z -= gameController.speed * Time.deltaTime;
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
				// The star is hidden below 0.1 s and shown up to 0.2 s, then the timer restarts;
				// on the reset frame it stays shown.
				timer = 0;
			}

		}
	}

	//衝突判定
	void OnCollisionEnter(Collision collision) {
		
		//衝突がflyingManとの間だったら
		if(collision.gameObject.name =="flyingMan"){ 
			
			//ゲーム状態を切り替える
			gameController.flymanStar=1;		//ゲーム状態を切り替える
			
			//サウンドを「スターマン」
			GameObject.Find("SEstarman").SendMessage("SeON");	//SE
			
			//無敵タイマーをリセット
			gameController.starTimer=0;
			
			//自身が消える
			Destroy(this.gameObject);
		}
		
	}
	
}
