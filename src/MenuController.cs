/*
 * Runs the title menu. Five difficulty panels sit side by side in a strip that touch swipes
 * scroll, and each shows its stored high score, medal boxes at 3000, 7000 and 10000 points, and a
 * play button that is locked until the previous difficulty reached 3000. Start loads the scores,
 * the last chosen difficulty and the music setting from PlayerPrefs. Update turns swipes into a
 * target panel and animates the title, and OnGUI draws everything from the offset and title
 * position Update computed. Choosing a panel stores its number, 1 to 5, under flymanNowpart before
 * loading the Main scene.
 */
using UnityEngine;
using System.Collections;

public class MenuController : MonoBehaviour
{
	/// <summary>
	/// Current horizontal scroll of the panel strip in pixels; pos is the target panel index, from
	/// 0 to 4.
	/// </summary>
	float xp=0;
	int pos=0;
	
	Vector2 touchStart;
	Vector2 touchEnd;
	
	/// <summary>
	/// Parsed scores as boxed ints, one per difficulty in panel order; OnGUI reads indexes 0 to 4.
	/// </summary>
	ArrayList highscoreAL = new ArrayList();
	
	int nowpart;
	bool finishOk = false;
	
	public GUIStyle labelStyle;
	public GUIStyle labelStyle1;
	public GUIStyle labelStyle2;
	public GUIStyle labelStyle3;
	public GUIStyle labelStyle4;
	public GUIStyle labelStyle5;
	public GUIStyle labelStyle6;
	public GUIStyle labelStyle10;
	public GUIStyle labelStyle11;
	public GUIStyle labelStyle12;
	
	float cS;
	
	int musicOnOff;
	
	float titleX;
	
	/// <summary>
	/// Step of the title animation state machine run in Update, from 0 to 6.
	/// </summary>
	int ban = 0;
	
	public virtual void Start () {
		float scale = Screen.height/480.0f;
		labelStyle.fontSize = (int)(88*scale);
		labelStyle1.fontSize = (int)(88*scale);
		labelStyle2.fontSize = (int)(33*scale);
		labelStyle3.fontSize = (int)(33*scale);
		labelStyle5.fontSize = (int)(30*scale);
		labelStyle6.fontSize = (int)(333*scale);
		labelStyle10.fontSize = (int)(22*scale);
		labelStyle12.fontSize = (int)(26*scale);
		
		string highscorestr = PlayerPrefs.GetString("flymanHighscore");
		// With no stored scores, five zeros are written as 0/0/0/0/0 so the parse below has five
		// numbers on a first run.
		if(highscorestr==string.Empty||highscorestr==null)
		{
			highscorestr = string.Empty + 0;
			for(int i=0; i<4; i++)
				highscorestr = highscorestr + "/" + 0;
			PlayerPrefs.SetString("flymanHighscore", highscorestr);
		}
		
		// Every part must be an integer, since int.Parse throws otherwise, and OnGUI needs at
		// least five parts to index.
		string[] highscorestrs = highscorestr.Split ( new char[1] {'/'});
		for( int i=0; i < highscorestrs.Length; i++){
			highscoreAL.Add(int.Parse( highscorestrs[i] ));
		}
		
		nowpart = PlayerPrefs.GetInt("flymanNowpart");
		// A stored difficulty of 1 to 5 opens the strip on that panel; GetInt gives 0 when nothing
		// was stored, and then pos stays 0.
		if(nowpart!=0&&nowpart!=null){
			pos = nowpart-1;
		}
		
		musicOnOff = PlayerPrefs.GetInt("flymanMusic");
		if(musicOnOff==0||musicOnOff==null) GameObject.Find("backMusic").SendMessage("musicON");
		if(musicOnOff==1) GameObject.Find("backMusic").SendMessage("musicOFF");
	}
	public virtual void Update()
	{
		int screenWidth = Screen.width;
		// Swipe handling and scrolling run only when the OS string names Android or iPhone;
		// elsewhere xp keeps its starting 0 and the first panel stays in front.
		if(SystemInfo.operatingSystem.Contains("Android") || SystemInfo.operatingSystem.Contains("iPhone")){
			if (Input.touchCount > 0){
				if( Input.GetTouch(0).phase == TouchPhase.Began) touchStart = Input.GetTouch(0).position;
				if( Input.GetTouch(0).phase == TouchPhase.Ended){
					touchEnd = Input.GetTouch(0).position;
					// A finger that lifts more than 100 pixels left of where it went down moves to
					// the next panel, and the reverse moves back, clamped to 0 to 4.
					if(touchStart.x > touchEnd.x+100){
						if(pos<4) pos++;	
					}
					if(touchEnd.x > touchStart.x+100){
						if(pos>0) pos--;
					}
				}
			}
			// The strip steps toward 5*screenWidth/8*pos at 1000 pixels per second; with width 800
			// and pos 2 the target is 1000, which puts the third panel's group at px/4 = 200,
			// centred on screen.
			if(xp<5*screenWidth/8*pos) xp += 1000*Time.deltaTime;
			if(xp>5*screenWidth/8*pos) xp -= 1000*Time.deltaTime;
		}
		
		// Title animation: slide left to -800, jump to 800 and slide in to -50, then swing right
		// to 40, left to -30, right to 20 and left to -10 at falling speeds, then snap to 0 and
		// start over.
		if(ban==0){
			titleX -= 500 * Time.deltaTime;
			if(titleX<-800){
				titleX = 800;
				ban = 1;
			}
		}
		if(ban==1){
			titleX -= 500 * Time.deltaTime;
			if(titleX<-50){
				ban = 2;
			}
		}
		if(ban==2){
			titleX += 200 * Time.deltaTime;
			if(titleX>40){
				ban = 3;
			}
		}
		if(ban==3){
			titleX -= 100 * Time.deltaTime;
			if(titleX<-30){
				ban = 4;
			}
		}
		if(ban==4){
			titleX += 50 * Time.deltaTime;
			if(titleX>20){
				ban = 5;
			}
		}
		if(ban==5){
			titleX -= 10 * Time.deltaTime;
			if(titleX<-10){
				ban = 6;
			}
		}
		if(ban==6){
			titleX = 0;
			ban = 0;
		}
	}
	public virtual void OnGUI(){
		int px = Screen.width;
		int py = Screen.height;
		
		// The same title is drawn twice, the first copy 3 pixels right and down in labelStyle1, so
		// the second is painted over it.
		GUI.Label(new Rect(px/2+3+titleX, 3,0,0), "Flying Cube Racing (3D)", labelStyle1);
		GUI.Label(new Rect(px/2+titleX, 0,0,0), "Flying Cube Racing (3D)", labelStyle);
		
		
		int HighscorePart0 = (int)highscoreAL[0];
		int HighscorePart1 = (int)highscoreAL[1];
		int HighscorePart2 = (int)highscoreAL[2];
		int HighscorePart3 = (int)highscoreAL[3];
		int HighscorePart4 = (int)highscoreAL[4];
		
		// Each group is half the screen wide and placed at px/4 plus 5*px/8 times its panel index,
		// minus xp, so panels sit 5/8 of the width apart and scroll together.
		GUI.BeginGroup (new Rect(px/4-xp,3*py/16,px/2,5*py/8));
		GUI.Box(new Rect(0,0,px/2,5*py/8), string.Empty);
		if(GUI.Button(new Rect(px/8,py/32,px/4,py/6), "EASY PLAY", labelStyle2)){
			PlayerPrefs.SetInt("flymanNowpart", 1);
			Application.LoadLevel("Main");
		}
		GUI.Label(new Rect(px/4,3.5f*py/16,0,0), "HighScore : "+HighscorePart0, labelStyle3);
		// Each medal box appears once this panel's score reaches its threshold; the labels beneath
		// name the three thresholds.
		if(HighscorePart0>=3000) GUI.Box (new Rect(2*px/24, 5.5f*py/16, 1*px/12, 1*py/8), string.Empty, labelStyle4);
		if(HighscorePart0>=7000) GUI.Box (new Rect(5*px/24, 5.5f*py/16, 1*px/12, 1*py/8), string.Empty, labelStyle4);
		if(HighscorePart0>=10000) GUI.Box (new Rect(8*px/24, 5.5f*py/16, 1*px/12, 1*py/8), string.Empty, labelStyle4);
		GUI.Label(new Rect(2*px/24,8.5f*py/16,0,0), "3000", labelStyle5);
		GUI.Label(new Rect(5*px/24,8.5f*py/16,0,0), "7000", labelStyle5);
		GUI.Label(new Rect(8*px/24,8.5f*py/16,0,0), "10000", labelStyle5);
		GUI.EndGroup();
		
		GUI.BeginGroup (new Rect(px/4+5*px/8-xp,3*py/16,px/2,5*py/8));
		GUI.Box(new Rect(0,0,px/2,5*py/8), string.Empty);
		// The button is drawn either way, but its click loads the level only when the previous
		// difficulty scored 3000 or more; otherwise a cross and a lock message replace the score.
		if(GUI.Button(new Rect(px/8,py/32,px/4,py/6), "NORMAL PLAY", labelStyle2) && HighscorePart0>=3000){
			PlayerPrefs.SetInt("flymanNowpart", 2);
			Application.LoadLevel("Main");
		}
		if(HighscorePart0>=3000) GUI.Label(new Rect(px/4,3.5f*py/16,0,0), "HighScore : "+highscoreAL[1], labelStyle3);
		else{
			GUI.Label(new Rect(px/4,5*py/16,0,0), "×", labelStyle6);
			GUI.Label(new Rect(px/4,3.5f*py/16,0,0), "LOCK until ...", labelStyle3);
		}
		if(HighscorePart1>=3000) GUI.Box (new Rect(2*px/24, 5.5f*py/16, 1*px/12, 1*py/8), string.Empty, labelStyle4);
		if(HighscorePart1>=7000) GUI.Box (new Rect(5*px/24, 5.5f*py/16, 1*px/12, 1*py/8), string.Empty, labelStyle4);
		if(HighscorePart1>=10000) GUI.Box (new Rect(8*px/24, 5.5f*py/16, 1*px/12, 1*py/8), string.Empty, labelStyle4);
		GUI.Label(new Rect(2*px/24,8.5f*py/16,0,0), "3000", labelStyle5);
		GUI.Label(new Rect(5*px/24,8.5f*py/16,0,0), "7000", labelStyle5);
		GUI.Label(new Rect(8*px/24,8.5f*py/16,0,0), "10000", labelStyle5);
		GUI.EndGroup();
		
		GUI.BeginGroup (new Rect(px/4+5*px/8*2-xp,3*py/16,px/2,5*py/8));
		GUI.Box(new Rect(0,0,px/2,5*py/8), string.Empty);
		if(GUI.Button(new Rect(px/8,py/32,px/4,py/6), "HARD PLAY", labelStyle2) && HighscorePart1>=3000){
			PlayerPrefs.SetInt("flymanNowpart", 3);
			Application.LoadLevel("Main");
		}
		if(HighscorePart1>=3000) GUI.Label(new Rect(px/4,3.5f*py/16,0,0), "HighScore : "+highscoreAL[2], labelStyle3);
		else{
			GUI.Label(new Rect(px/4,5*py/16,0,0), "×", labelStyle6);
			GUI.Label(new Rect(px/4,3.5f*py/16,0,0), "LOCK until ...", labelStyle3);
		}
		if(HighscorePart2>=3000) GUI.Box (new Rect(2*px/24, 5.5f*py/16, 1*px/12, 1*py/8), string.Empty, labelStyle4);
		if(HighscorePart2>=7000) GUI.Box (new Rect(5*px/24, 5.5f*py/16, 1*px/12, 1*py/8), string.Empty, labelStyle4);
		if(HighscorePart2>=10000) GUI.Box (new Rect(8*px/24, 5.5f*py/16, 1*px/12, 1*py/8), string.Empty, labelStyle4);
		GUI.Label(new Rect(2*px/24,8.5f*py/16,0,0), "3000", labelStyle5);
		GUI.Label(new Rect(5*px/24,8.5f*py/16,0,0), "7000", labelStyle5);
		GUI.Label(new Rect(8*px/24,8.5f*py/16,0,0), "10000", labelStyle5);
		GUI.EndGroup();
		
		GUI.BeginGroup (new Rect(px/4+5*px/8*3-xp,3*py/16,px/2,5*py/8));
		GUI.Box(new Rect(0,0,px/2,5*py/8), string.Empty);
		if(GUI.Button(new Rect(px/8,py/32,px/4,py/6), "HARDEST PLAY", labelStyle2) && HighscorePart2>=3000){
			PlayerPrefs.SetInt("flymanNowpart", 4);
			Application.LoadLevel("Main");
		}
		if(HighscorePart2>=3000) GUI.Label(new Rect(px/4,3.5f*py/16,0,0), "HighScore : "+highscoreAL[3], labelStyle3);
		else{
			GUI.Label(new Rect(px/4,5*py/16,0,0), "×", labelStyle6);
			GUI.Label(new Rect(px/4,3.5f*py/16,0,0), "LOCK until ...", labelStyle3);
		}
		if(HighscorePart3>=3000) GUI.Box (new Rect(2*px/24, 5.5f*py/16, 1*px/12, 1*py/8), string.Empty, labelStyle4);
		if(HighscorePart3>=7000) GUI.Box (new Rect(5*px/24, 5.5f*py/16, 1*px/12, 1*py/8), string.Empty, labelStyle4);
		if(HighscorePart3>=10000) GUI.Box (new Rect(8*px/24, 5.5f*py/16, 1*px/12, 1*py/8), string.Empty, labelStyle4);
		GUI.Label(new Rect(2*px/24,8.5f*py/16,0,0), "3000", labelStyle5);
		GUI.Label(new Rect(5*px/24,8.5f*py/16,0,0), "7000", labelStyle5);
		GUI.Label(new Rect(8*px/24,8.5f*py/16,0,0), "10000", labelStyle5);
		GUI.EndGroup();

		GUI.BeginGroup (new Rect(px/4+5*px/8*4-xp,3*py/16,px/2,5*py/8));
		GUI.Box(new Rect(0,0,px/2,5*py/8), string.Empty);
		if(GUI.Button(new Rect(px/8,py/32,px/4,py/6), "IMPOSSIBLE PLAY", labelStyle2) && HighscorePart3>=3000){
			PlayerPrefs.SetInt("flymanNowpart", 5);
			Application.LoadLevel("Main");
		}
		if(HighscorePart3>=3000) GUI.Label(new Rect(px/4,3.5f*py/16,0,0), "HighScore : "+highscoreAL[4], labelStyle3);
		else{
			GUI.Label(new Rect(px/4,5*py/16,0,0), "×", labelStyle6);
			GUI.Label(new Rect(px/4,3.5f*py/16,0,0), "LOCK until ...", labelStyle3);
		}
		if(HighscorePart4>=3000) GUI.Box (new Rect(2*px/24, 5.5f*py/16, 1*px/12, 1*py/8), string.Empty, labelStyle4);
		if(HighscorePart4>=7000) GUI.Box (new Rect(5*px/24, 5.5f*py/16, 1*px/12, 1*py/8), string.Empty, labelStyle4);
		if(HighscorePart4>=10000) GUI.Box (new Rect(8*px/24, 5.5f*py/16, 1*px/12, 1*py/8), string.Empty, labelStyle4);
		GUI.Label(new Rect(2*px/24,8.5f*py/16,0,0), "3000", labelStyle5);
		GUI.Label(new Rect(5*px/24,8.5f*py/16,0,0), "7000", labelStyle5);
		GUI.Label(new Rect(8*px/24,8.5f*py/16,0,0), "10000", labelStyle5);
		GUI.EndGroup();
		
		if(GUI.Button(new Rect(2*px/10, 26.5f*py/32, px/5, py/8), "Exit", labelStyle2)) {
			Application.Quit();
		}
		if(GUI.Button(new Rect(4*px/10, 26.5f*py/32, px/5, py/8), "How To", labelStyle2)) {
			Application.LoadLevel("Help");
		}
		// Toggles between 0 and 1, tells backMusic and stores the new value; with any other stored
		// value the button does nothing.
		if(GUI.Button(new Rect(6*px/10, 26.5f*py/32, px/5, py/8), "Music OnOff", labelStyle2)){
			if(musicOnOff==0){
				musicOnOff = 1;
				GameObject.Find("backMusic").SendMessage("musicOFF");
				PlayerPrefs.SetInt("flymanMusic", 1);
			}
			else if(musicOnOff==1){
				musicOnOff = 0;
				GameObject.Find("backMusic").SendMessage("musicON");
				PlayerPrefs.SetInt("flymanMusic", 0);
			}
		}
		
		// On Android the Escape key opens a confirmation overlay that stays up until NO is
		// pressed.
		if((Application.platform == RuntimePlatform.Android) && Input.GetKey(KeyCode.Escape)){
			finishOk = true;
		}
		if(finishOk){
			GUI.Box(new Rect(px/4,2*py/10,px/2,5*py/8), string.Empty, labelStyle11);
			GUI.Label(new Rect(px/2,3.5f*py/10,0,0), "Really. Exit?", labelStyle12);
			// The buttons have no text; the YES and NO labels drawn next land inside them.
			if(GUI.Button (new Rect(3*px/8, 4.5f*py/10, px/4, py/7), string.Empty, labelStyle11)) Application.Quit();
			GUI.Label(new Rect(px/2,5.3f*py/10,0,0), "YES", labelStyle12);
			if(GUI.Button (new Rect(3*px/8, 6*py/10, px/4, py/7), string.Empty, labelStyle11)) finishOk = false;
			GUI.Label(new Rect(px/2,6.7f*py/10,0,0), "NO", labelStyle12);
		}
		GUI.Label(new Rect(px/2, py,0,0), "(C)Example Studio", labelStyle10);
	}
}
