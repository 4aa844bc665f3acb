/*
 * Plays a timed how-to-play sequence. Update advances a seconds counter, swaps the background
 * texture of labelStyle through fixed time windows, and spawns three coin and three star prefabs
 * once each. OnGUI draws that styled box plus a caption picked by the same counter. Start scales
 * fonts to the screen height and applies the stored music setting. After 44 seconds a button loads
 * the Menu scene.
 */
using UnityEngine;

public class HelpController : MonoBehaviour {

	public GameObject coinPf;
	public GameObject starPf;

	public GUIStyle labelStyle;
	public GUIStyle labelStyle1;
	public GUIStyle labelStyle2;
	public GUIStyle labelStyle3;

	public Texture2D tex1;
	public Texture2D tex2;
	public Texture2D tex3;
	public Texture2D tex4;
	public Texture2D tex5;
	public Texture2D tex6;
	public Texture2D tex7;

	/// <summary>
	/// Seconds since the scene started; timer2 loops from 0 to 2 inside the two animated windows to
	/// flip between two textures.
	/// </summary>
	float timer;
	float timer2;

	int musicOnOff;

	/// <summary>
	/// These stay zero until the matching spawn has happened, so coins and stars are instantiated
	/// once rather than every frame.
	/// </summary>
	int sw1;
	int sw2;

	public virtual void Start () {
		// Fonts are sized against a 480-pixel-high reference; on a 720-pixel screen scale is 1.5,
		// so labelStyle1 gets 75.
		float scale = Screen.height/480.0f;
		labelStyle.normal.background = null;

		labelStyle1.fontSize = (int)(50*scale);
		labelStyle2.fontSize = (int)(33*scale);
		labelStyle3.fontSize = (int)(48*scale);

		musicOnOff = PlayerPrefs.GetInt("flymanMusic");
		if(musicOnOff==0||musicOnOff==null) GameObject.Find("backMusic").SendMessage("musicON");
		if(musicOnOff==1) GameObject.Find("backMusic").SendMessage("musicOFF");
	}

	public virtual void Update () {
		timer+=Time.deltaTime;
		// Ranges are inclusive at both ends, so at an exact boundary two branches run and the
		// later one's texture is what remains.
		if(2<=timer&&timer<=5) labelStyle.normal.background = tex1;
		if(5<=timer&&timer<=15){
			timer2+=Time.deltaTime;
			labelStyle.normal.background = tex2;
			// Within each 2-second loop the first second shows one texture and the second shows
			// the alternate, giving a two-frame animation.
			if(1<=timer2&&timer2<=2) labelStyle.normal.background = tex3;
			if(2<=timer2) timer2 = 0;
		}
		if(15<=timer&&timer<=18){
			labelStyle.normal.background = tex1;
			timer2 = 0;
		}
		if(18<=timer&&timer<=28){
			timer2+=Time.deltaTime;
			labelStyle.normal.background = tex4;
			if(1<=timer2&&timer2<=2) labelStyle.normal.background = tex5;
			if(2<=timer2) timer2 = 0;
		}
		if(28<=timer&&timer<=30) labelStyle.normal.background = null;
		if(30<=timer&&timer<=37){
			labelStyle.normal.background = tex6;
			if(sw1==0){ coinON(); sw1=1;}
		}
		if(37<=timer&&timer<=44){
			labelStyle.normal.background = tex7;
			if(sw2==0){ starON(); sw2=1;}
		}
		if(44<=timer) { labelStyle.normal.background = null; }
	}

	public virtual void coinON(){
		Instantiate(coinPf, new Vector3(0,3,50), this.transform.rotation);
		Instantiate(coinPf, new Vector3(-1,3.5f,70), this.transform.rotation);
		Instantiate(coinPf, new Vector3(1,2.5f,90), this.transform.rotation);
	}
	public virtual void starON(){
		Instantiate(starPf, new Vector3(1,3,50), this.transform.rotation);
		Instantiate(starPf, new Vector3(-1,3,70), this.transform.rotation);
		Instantiate(starPf, new Vector3(0,3,90), this.transform.rotation);
	}
	
	public virtual void OnGUI(){
		int px = Screen.width;
		int py = Screen.height;
	
		GUI.Label(new Rect(px/2, 0, 0,0), "< How To Play >", labelStyle3);

		GUI.Box (new Rect(0*px/4, 1*py/4, px/2, px/4), string.Empty, labelStyle);
		if(5<timer&&timer<=15){
			GUI.Label(new Rect(px/2, py/8, 0,0), "Move to Left and Right.", labelStyle1);
		}
		if(18<timer&&timer<=28){
			GUI.Label(new Rect(px/2, py/8, 0,0), "Move to Up and Down.", labelStyle1);
		}
		if(30<timer&&timer<=37){
			GUI.Label(new Rect(px/2, py/8, 0,0), "Let's collect coins for a good thing!", labelStyle1);
		}
		if(37<timer&&timer<=44){
			GUI.Label(new Rect(px/2, py/8, 0,0), "Will be strongly by Red Ball!", labelStyle1);
		}
		if(44<timer){
			GUI.Label(new Rect(px/2, py/8, 0,0), "Let's try to avoid other obstacles!!", labelStyle1);
			if (GUI.Button (new Rect(4*px/10, 4.5f*py/6, px/5, py/6), "BACK MENU", labelStyle2) ) {
				Application.LoadLevel("Menu");
			}
		}
	}
}
