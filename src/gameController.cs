/*
 * Runs the game's states through the static gameOn: 0 shows the title with the orbiting sub camera
 * and a start button, 1 is play, 2 is a two-second crash with an explosion burst, and 3 is the
 * game-over panel. Update advances timers, score and effects, and moves from 1 to 2 and from 2 to
 * 3. OnGUI draws the display and buttons and makes the move from 0 to 1. HighscoreCheck loads and
 * saves each part's best score in PlayerPrefs. The static fields are read by other scripts (jimen
 * reads gameOn and speed, the cameras read viewMode), and because statics outlive scene loads,
 * Start resets them.
 */
using System;
using System.Collections;

using Boo.Lang.Runtime;

using UnityEngine;

using UnityScript.Lang;

[Serializable]
public class gameController : MonoBehaviour
{
    public GameObject MainCame;
    public GameObject SabCame;
    public GameObject bakuPf;
    public GameObject jimenPf;

    public static int gameOn;

    public static float speed;

    public static float timing;

    public static int viewMode;

    /// <summary>
    /// Remaining lives. Play ends when this drops below 1, and coins refill it only up to 3.
    /// </summary>
    public static int flyNum = 3;

    private int score = 0;

    private int highscore = 0;

    /// <summary>
    /// Selected part, counted from 1. HighscoreCheck loads it from PlayerPrefs; it indexes the
    /// high-score list and picks the starting speed and timing.
    /// </summary>
    public static int nowpart = 0;

    /// <summary>
    /// Distance travelled; the score is this divided by 10.
    /// </summary>
    public static float count = 0;

    public static int flymanEf = 0;

    private float timer3 = 0;

    /// <summary>
    /// Life count as of the last finished life-change effect. OnGUI shows flyNum minus this value.
    /// </summary>
    private int fNum = 0;

    public static int flymanStar = 0;

    public static float starTimer = 0;

    public static int coinGet = 0;

    public static int coingetEf = 0;

    private float timer2 = 0;

    private float timer = 0;

    private bool bakuhaOn = false;

    private ArrayList highscoreAL = new ArrayList();

    private float gameTimer = 0;

    public GUIStyle labelStyle;

    public GUIStyle labelStyle1;

    public GUIStyle labelStyle2;

    public GUIStyle labelStyle3;

    public GUIStyle labelStyle4;

    public GUIStyle labelStyle5;

    public GUIStyle labelStyle6;

    public GUIStyle labelStyle7;

    public GUIStyle labelStyle8;

    /// <summary>
    /// Growing font sizes for the coin and life pop-up labels.
    /// </summary>
    private float cS = 0;

    private float cS2 = 0;

    private bool damyJimenOn = false;

    private int musicOnOff;

    public virtual void Start()
    {
        // This must run before the switches below, because it is where nowpart is loaded from
        // PlayerPrefs.
        HighscoreCheck();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Starting values for each part. Update sets speed to 30 on every playing frame, and a
        // nowpart outside 1 to 5 leaves speed and timing unchanged.
        if (nowpart == 1)
        {
            speed = 15;
        }

        if (nowpart == 2)
        {
            speed = 18;
        }

        if (nowpart == 3)
        {
            speed = 18;
        }

        if (nowpart == 4)
        {
            speed = 21;
        }

        if (nowpart == 5)
        {
            speed = 21;
        }

        if (nowpart == 1)
        {
            timing = 50;
        }

        if (nowpart == 2)
        {
            timing = 45;
        }

        if (nowpart == 3)
        {
            timing = 40;
        }

        if (nowpart == 4)
        {
            timing = 35;
        }

        if (nowpart == 5)
        {
            timing = 30;
        }

        gameOn = 0;
        viewMode = 0;
        this.score = 0;
        count = 0;
        flyNum = 3;
        this.fNum = flyNum;
        flymanEf = 0;
        this.timer3 = 0;
        flymanStar = 0;
        starTimer = 0;
        coinGet = 0;
        coingetEf = 0;
        this.timer2 = 0;
        this.timer = 0;
        this.bakuhaOn = false;
        this.gameTimer = 0;
        this.cS = 0;
        this.cS2 = 0;
        this.damyJimenOn = false;

        // Fonts are sized against a 480-pixel-tall reference screen. Example: at 960 pixels the
        // scale is 2, so labelStyle becomes 86.
        float scale = Screen.height / 480.0f;
        this.labelStyle.fontSize = (int)(43 * scale);
        this.labelStyle2.fontSize = (int)(33 * scale);
        this.labelStyle3.fontSize = (int)(55 * scale);
        this.labelStyle4.fontSize = (int)(45 * scale);
        this.labelStyle6.fontSize = (int)(77 * scale);
        this.MainCame.camera.enabled = false;
        this.SabCame.camera.enabled = true;
        // A missing key reads as 0, so music is on by default; a stored 1 turns it off.
        this.musicOnOff = PlayerPrefs.GetInt("flymanMusic");
        if (this.musicOnOff == 0 || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.musicOnOff, null))
        {
            GameObject.Find("backMusic").SendMessage("musicON");
        }

        if (this.musicOnOff == 1)
        {
            GameObject.Find("backMusic").SendMessage("musicOFF");
        }
    }

    public virtual void Update()
    {
        // Spawns the filler ground once on entering the title or game-over state and removes it
        // once on entering play. The flag stops this from repeating every frame.
        if (gameOn == 0 || gameOn == 3)
        {
            if (!this.damyJimenOn)
            {
                this.DamyJimen();
                this.damyJimenOn = true;
            }
        }

        if (gameOn == 1 && this.damyJimenOn)
        {
            this.DamyJimenOff();
            this.damyJimenOn = false;
        }

        if (gameOn == 1)
        {
            this.gameTimer += Time.deltaTime;
            speed = 30;
            // At 30 units per second the score rises by 3 per second. Example: after 10 s, count
            // is 300 and score is 30.
            count += ((speed) * Time.deltaTime);
            this.score = (int)(((count) / 10));
            // Every 10 coins buy back one life while lives are below 3, at most one life per
            // frame. At 3 lives, coins keep accumulating.
            if (((coinGet >= 10) && (flyNum < 3)))
            {
                flyNum++;
                GameObject.Find("SEflyup").SendMessage("SeON");
                coinGet -= 10;
                flymanEf = 1;
            }

            // The star state lasts 10 seconds of play time.
            if (flymanStar == 1)
            {
                starTimer += Time.deltaTime;
                if (starTimer > 10)
                {
                    flymanStar = 0;
                    GameObject.Find("SEstarman").SendMessage("SeOFF");
                    starTimer = 0;
                }
            }

            if (coingetEf == 1 || coingetEf == 2)
            {
                this.timer2 += Time.deltaTime;
                // The pop-up font grows by 300 per second and reaches about 210 by the 0.7 s
                // cut-off.
                this.cS += Time.deltaTime * 300;
                if (this.timer2 > 0.7f)
                {
                    coingetEf = 0;
                    this.timer2 = 0;
                    this.cS = 0;
                }
            }

            if (flyNum < 1)
            {
                gameOn = 2;
            }
        }

        // This also runs during the crash, so an effect started during play still finishes. fNum
        // is synced only at the end, so the label shows the net change over the whole effect.
        if (((gameOn == 1) || (gameOn == 2)))
        {
            if (flymanEf == 1)
            {
                this.timer3 += Time.deltaTime;
                this.cS2 += Time.deltaTime * 150;
                if (this.timer3 > 1.2f)
                {
                    flymanEf = 0;
                    this.timer3 = 0;
                    this.cS2 = 0;
                    this.fNum = flyNum;
                }
            }
        }

        if (gameOn == 2)
        {
            // After 2 seconds of crash, the best score is saved before the panel appears.
            this.timer += Time.deltaTime;
            if (this.timer > 2)
            {
                this.HighscoreCheck();
                gameOn = 3;
                this.timer = 0;
            }

            // The flag starts the burst only once per crash.
            if (!this.bakuhaOn)
            {
                this.StartCoroutine(this.Bakuha());
                this.bakuhaOn = true;
            }
        }
    }

    /// <summary>
    /// Spawns 77 fragments at flyingMan's position, one every 0.02 s (about 1.5 s or longer in
    /// total). Each fragment is pushed with a random force whose components lie within ±300.
    /// </summary>
    public virtual IEnumerator Bakuha()
    {
        GameObject FlyMan = GameObject.Find("flyingMan");
        int i = 0;
        while (i < 77)
        {
            GameObject clone = (GameObject)UnityEngine.Object.Instantiate(this.bakuPf, FlyMan.transform.position, this.transform.rotation);
            clone.rigidbody.AddForce((new Vector3(
            UnityEngine.Random.Range(-1f, 1f), 
            UnityEngine.Random.Range(-1f, 1f), 
            UnityEngine.Random.Range(-1f, 1f)
        )) * 300);
            yield return new WaitForSeconds(0.02f);
            i++;
        }
    }

    /// <summary>
    /// Places 9 ground copies 100 apart, from jimenZ−500 to jimenZ+500. It skips offset 0, where
    /// jimen sits, and slot j, which jimen2 occupies: +100 when jimenZ is in (−50, 50), otherwise
    /// −100. Example: jimenZ 20 skips positions 20 and 120.
    /// </summary>
    public virtual void DamyJimen()
    {
        GameObject jimen = GameObject.Find("jimen");
        float jimenZ = jimen.transform.position.z;
        int j;
        if (((-50 < jimenZ) && (jimenZ < 50))) { j = 6; } else { j = 4; }
        for (int i = 0; i < 11; i++) {
            if (((i != 5) && (i != j))) {
                UnityEngine.Object.Instantiate(this.jimenPf, new Vector3(0f, 0f, ((jimenZ - 500) + (100 * i))), transform.rotation);
            }
        }
    }

    public virtual void DamyJimenOff()
    {
        // Removes every object tagged jimenDamy.
        GameObject[] damyJimens = GameObject.FindGameObjectsWithTag("jimenDamy");
        for (int i = 0; i < damyJimens.Length; i++)
        {
            UnityEngine.Object.Destroy(damyJimens[i]);
        }
    }

    public virtual void OnGUI()
    {
        int x = Screen.width;
        int y = Screen.height;
        GUI.Label(new Rect(x / 50, y / 100, 0, 0), Boo.Lang.Runtime.RuntimeServices.op_Addition("Score : ", this.score), this.labelStyle);
        GUI.Label(new Rect(x / 50, 10 * y / 100, 0, 0), Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Coin : ", coinGet), "/10"), this.labelStyle);
        if (coingetEf == 1)
        {
            this.labelStyle5.fontSize = (int)this.cS;
            GUI.Label(new Rect(x / 2, y / 2, 0, 0), "+50", this.labelStyle5);
        }

        if (coingetEf == 2)
        {
            this.labelStyle5.fontSize = (int)this.cS;
            GUI.Label(new Rect(x / 2, y / 2, 0, 0), "+100", this.labelStyle5);
        }

        if (flymanEf == 1)
        {
            this.labelStyle7.fontSize = (int)this.cS2;
            this.labelStyle8.fontSize = (int)this.cS2;
            // Example: fNum 3 and flyNum 2 show "-1 Cube"; a net change of zero shows "±0 Cube".
            if (flyNum - this.fNum < 0)
            {
                GUI.Label(new Rect(x / 2, (1 * y) / 4, 0, 0), Boo.Lang.Runtime.RuntimeServices.op_Addition(flyNum - this.fNum, " Cube"), this.labelStyle7);
            }

            if (flyNum - this.fNum > 0)
            {
                GUI.Label(new Rect(x / 2, (1 * y) / 4, 0, 0), Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("+", (flyNum) - (this.fNum)), " Cube"), this.labelStyle8);
            }

            if ((flyNum - this.fNum) == 0)
            {
                GUI.Label(new Rect(x / 2, (1 * y) / 4, 0, 0), Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("±", (flyNum) - (this.fNum)), " Cube"), this.labelStyle8);
            }
        }

        if (flymanStar == 1)
        {
            // Countdown display: starTimer 0.3 shows 10, and 9.5 shows 1.
            int t = (int)(11 - starTimer);
            GUI.Label(new Rect(x / 2, 0, 0, 0), Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, t), this.labelStyle6);
        }

        // The click starts play and switches to the main camera.
        if (((gameOn == 0) && GUI.Button(new Rect((3 * x) / 8, (2 * y) / 3, x / 4, y / 6), "PUSH START", this.labelStyle2)))
        {
            gameOn = 1;
            this.MainCame.camera.enabled = true;
            this.SabCame.camera.enabled = false;
        }

        if (gameOn == 3)
        {
            GUI.Box(new Rect(x / 6, y / 6, (4 * x) / 6, (4 * y) / 6), string.Empty);
            GUI.Label(new Rect(x / 2, (2 * y) / 6, 0, 0), "GAME OVER", this.labelStyle3);
            GUI.Label(new Rect(x / 2, (2.5f * y) / 6, 0, 0), Boo.Lang.Runtime.RuntimeServices.op_Addition("Score : ", this.score), this.labelStyle4);
            GUI.Label(new Rect(x / 2, (3 * y) / 6, 0, 0), Boo.Lang.Runtime.RuntimeServices.op_Addition("HighScore : ", this.highscore), this.labelStyle4);
            if (GUI.Button(new Rect((2 * x) / 8, (2 * y) / 3, x / 4, y / 6), "RETRY", this.labelStyle2))
            {
                // Start is called directly so that the static fields, which survive the scene
                // load, are reset.
                Application.LoadLevel("Main");
                this.Start();
            }

            if (GUI.Button(new Rect((4 * x) / 8, (2 * y) / 3, x / 4, y / 6), "BACK MENU", this.labelStyle2))
            {
                Application.LoadLevel("Menu");
            }

            // The camera switch is reapplied on every GUI event while the panel is shown.
            this.MainCame.camera.enabled = false;
            this.SabCame.camera.enabled = true;
        }
    }

    /// <summary>
    /// Reads the slash-separated best scores and sets nowpart and highscore from them. If the
    /// current score beats that part's entry, it writes the list back with only that entry
    /// replaced. Example: "120/80/0/0/0" with part 2 and score 95 becomes "120/95/0/0/0". The
    /// stored list must hold at least nowpart entries.
    /// </summary>
    public virtual void HighscoreCheck()
    {
        string highscorestr = PlayerPrefs.GetString("flymanHighscore");
        string[] highscorestrs = highscorestr.Split(new char[]{'/'});
        this.highscoreAL.Clear();
        for (int i = 0; i < highscorestrs.Length; i++)
        {
            this.highscoreAL.Add(UnityBuiltins.parseInt(highscorestrs[i]));
        }

        nowpart = PlayerPrefs.GetInt("flymanNowpart");
        this.highscore = RuntimeServices.UnboxInt32(this.highscoreAL[nowpart - 1]);
        if (this.score > this.highscore)
        {
            ArrayList tempAL = new ArrayList();
            this.highscore = this.score;
            for (int i = 0; i < this.highscoreAL.Count; i++)
            {
                if (i != nowpart - 1)
                {
                    tempAL.Add(RuntimeServices.UnboxInt32(this.highscoreAL[i]));
                }
                else
                {
                    tempAL.Add(this.highscore);
                }
            }

            this.highscoreAL.Clear();
            for (int k = 0; k < tempAL.Count; k++)
            {
                this.highscoreAL.Add(tempAL[k]);
            }

            string scstr = Boo.Lang.Runtime.RuntimeServices.op_Addition(string.Empty, this.highscoreAL[0]);
            for (int l = 1; l < this.highscoreAL.Count; l++)
            {
                scstr = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(scstr, "/"), this.highscoreAL[l]);
            }

            PlayerPrefs.SetString("flymanHighscore", scstr);
        }
    }
}
