/*
 * Steers the player character from device tilt on Android or iPhone and from the Horizontal and
 * Vertical axes elsewhere, banking it as it moves. Position is clamped to x from -4 to 4 and y
 * from 1.5 to 5.5, and the raw quaternion z component is clamped to ±0.3 as a tilt limit. It also
 * shows or hides the character by the shared life count flyNum, and blinks it while flymanStar is
 * 1.
 */
using UnityEngine;

[System.Serializable]
public class flyingMan : MonoBehaviour {
	/// <summary>
	/// Latest accelerometer reading.
	/// </summary>
	private Vector3 accel;
	/// <summary>
	/// Accelerometer y taken as the neutral hold.
	/// </summary>
	private float sa;
	/// <summary>
	/// Accelerometer z from calibration, used only for its sign.
	/// </summary>
	private float dz;
	
	public void  Start (){
		
	}
	
	/// <summary>
	/// Blink phase timer, in seconds.
	/// </summary>
	private float timer;
	
	public void  Update (){
		// A zero sa means not yet calibrated, so the current tilt is recorded as the rest pose.
		// This repeats on any frame where sa is still 0.
		if(sa==0){
			
			accel = Input.acceleration;
			sa=accel.y;
			dz=accel.z;
		}
		
		// モバイル
		if(SystemInfo.operatingSystem.Contains("Android") || SystemInfo.operatingSystem.Contains("iPhone")){
			
			
			
			
			
			accel = Input.acceleration;
					// Horizontal motion is tilt x times 36 per second, so a tilt of 0.5 moves 18
					// units per second before the clamp.
					float x = accel.x*Time.deltaTime;
				float y = 0;
			
			// The four cases compare the sign of z at calibration with the current z, so vertical
			// input stays relative to the starting hold even when the device is turned past
			// upright.
			if(dz<=0&&accel.z<=0){
				// Example: sa -0.5 and accel.y -0.3 give y = 0.2·dt, which moves the character
				// down by 4.8 units per second.
				y = (accel.y-sa)*Time.deltaTime;
			}
			if(dz<=0&&accel.z>0){
				y = (-2-accel.y-sa)*Time.deltaTime;
			}
			if(dz>0&&accel.z<=0){
				y = (2+accel.y+sa)*Time.deltaTime;
			}
			if(dz>0&&accel.z>0){
				y = (-accel.y+sa)*Time.deltaTime;
			}
			
			
			//簡単に倒れないはずだが、見せ掛けだけ倒れ過ぎ防止
			if(x>0.0005f&&transform.rotation.z>0||x<-0.0005f&&transform.rotation.z<0)transform.Rotate( 0 , 0, -x * 210);//右移動　右傾斜中なら
				else if(x>0.0005f||x<-0.0005f)transform.Rotate( 0 , 0, -x * 140);//移動中
				else if(transform.rotation.z>0.03f)transform.Rotate( 0 , 0 , -100*Time.deltaTime);//復元 左にいる時
				else if(transform.rotation.z<-0.03f)transform.Rotate( 0 , 0 , 100*Time.deltaTime);//復元右にいる時
				else transform.rotation = new Quaternion(transform.rotation.x,transform.rotation.y,0,transform.rotation.w);//どれでもない時はキチンと、平行
			
			//だんだん戻る仕組み
			transform.rotation = new Quaternion(transform.rotation.x,transform.rotation.y,Mathf.Clamp( transform.rotation.z, -0.3f, 0.3f),transform.rotation.w);
			
			//移動決定
			transform.position = new Vector3(transform.position.x + x*36,transform.position.y,transform.position.z);
			transform.position = new Vector3(Mathf.Clamp( transform.position.x, -4.0f, 4.0f),transform.position.y,transform.position.z);//番ローの外に出ないための設定
			
			
			

			
			
				// Mobile vertical input is subtracted, while the PC branch adds it.
				transform.position = new Vector3(transform.position.x,transform.position.y - y*24,transform.position.z);
			transform.position = new Vector3(transform.position.x,Mathf.Clamp( transform.position.y, 1.5f, 5.5f),transform.position.z);//画面外対策
			}
		
		
		
		
		// PC
		else{
			// The axes are scaled by frame time. Horizontal moves 10 units per second and vertical
			// 5 units per second at full input.
			float x2 = Input.GetAxis("Horizontal")*Time.deltaTime;
			float y2 = Input.GetAxis("Vertical")*Time.deltaTime;
		
			//簡単に倒れないはずだが、見せ掛けだけ倒れ過ぎ防止
			if(x2>0&&transform.rotation.z>0||x2<0&&transform.rotation.z<0)transform.Rotate( 0 , 0, -x2 * 210);//右移動　右傾斜中なら
				else if(x2!=0)transform.Rotate( 0 , 0, -x2 * 70);//移動中
				else if(transform.rotation.z>0.07f)transform.Rotate( 0 , 0 , -100*Time.deltaTime);//復元 左にいる時
				else if(transform.rotation.z<-0.07f)transform.Rotate( 0 , 0 , 100*Time.deltaTime);//復元右にいる時
				else transform.rotation = new Quaternion(transform.rotation.x,transform.rotation.y,0,transform.rotation.w);
			
			
			//だんだん戻る仕組み
			transform.rotation = new Quaternion(transform.rotation.x,transform.rotation.y,Mathf.Clamp( transform.rotation.z, -0.3f, 0.3f),transform.rotation.w);
			
			//移動決定
			transform.position = new Vector3(transform.position.x + x2*10,transform.position.y,transform.position.z);
			transform.position = new Vector3(Mathf.Clamp( transform.position.x, -4.0f, 4.0f),transform.position.y,transform.position.z);//番ローの外に出ないための設定
			
			
			
			transform.position = new Vector3(transform.position.x,transform.position.y + y2*5,transform.position.z);
			transform.position = new Vector3(transform.position.x,Mathf.Clamp( transform.position.y, 1.5f, 5.5f),transform.position.z);//画面外対策
		
		}
		
		
		//エフェクト
		if(gameController.flyNum<1){
			// With no lives left, the character is hidden and its collider is disabled, so coins
			// and obstacles no longer register hits.
			gameObject.renderer.enabled = false;
			gameObject.collider.enabled=false;
		}else{
			gameObject.renderer.enabled = true;
			gameObject.collider.enabled=true;
		}
		
		
		
		// The renderer is enabled above and then switched off during the first 0.1 s of each 0.2 s
		// cycle, giving a blink.
		if(gameController.flymanStar==1&&gameController.flyNum>=1){
			timer+=Time.deltaTime;
			if(timer<0.1f)gameObject.renderer.enabled = false;
			if(timer>=0.1f&&timer<=0.2f)gameObject.renderer.enabled = true;
			if(timer>0.2f)timer=0;
		}
		// Once the star state ends, visibility is restored whatever the blink phase was.
		if(gameController.flymanStar==0&&gameController.flyNum>=1)gameObject.renderer.enabled = true;
		
	}
	
}
