/*
 * Runs the in-game overlay. It starts music if the saved preference allows, and shows the live
 * score with a pause button. After playerdead, it shows a game-over screen that saves a new high
 * score and offers restart or menu. Pausing freezes time with Time.timeScale, and every exit from
 * the pause screen sets it back.
 */
using UnityEngine;

public class GameGUI : MonoBehaviour {

public bool is_dead;
public Texture2D gameover_bg;
public Texture2D gamepaused_bg;
public GUISkin myskin;
/// <summary>
/// The score is static so ring triggers can add to it directly. Because it outlives scene reloads,
/// Start resets it.
/// </summary>
[HideInInspector] public static int score;

private bool is_paused;

	// Use this for initialization
	void Start () {
		is_dead=false;
		is_paused=false;
		score=0;
		if (PlayerPrefs.GetInt("music") == 1) audio.Play();
	}
	void gameover()
	{
		is_dead=true;
	
	}
	public void  playerdead()
	{
		// Delays the game-over screen by one second of scaled game time.
		Invoke("gameover" , 1);
	
	}
	void OnGUI()
	{
		GUI.skin=myskin;
		if (is_dead)
		{
            //check high score
			if (score > PlayerPrefs.GetInt("HighScore")) PlayerPrefs.SetInt("HighScore" , score);

			GUI.DrawTexture (new Rect (Screen.width * 0, Screen.height * 0, Screen.width * 1 , Screen.height * 1 ) , gameover_bg);
			//if button 
			if (GUI.Button (new Rect (Screen.width * 0.31f, Screen.height * 0.3f, Screen.width  * 0.35f, Screen.height * 0.25f), string.Empty , myskin.customStyles[6])) Application.LoadLevel(Application.loadedLevel); 
			if (GUI.Button (new Rect (Screen.width * 0.31f, Screen.height * 0.54f, Screen.width  * 0.35f, Screen.height * 0.25f), string.Empty , myskin.customStyles[5])) Application.LoadLevel(0); 
			GUI.Label (new Rect (Screen.width * 0.42f, Screen.height * 0.8f , Screen.width * 0.1f , Screen.height * 0.1f ) , "Score:" + score , myskin.customStyles[0]);

		}
		else if (!is_paused )
		{
			//pause button
			if (GUI.Button (new Rect (Screen.width * 0.92f, Screen.height * 0.02f , Screen.width  * 0.08f, Screen.height * 0.08f ),string.Empty , myskin.customStyles[9]))
			{ 
				is_paused=true;
				// A zero time scale stops scaled time, so physics and pending Invoke calls wait
				// until the game resumes.
				Time.timeScale=0;
			}
			GUI.Label (new Rect (Screen.width * 0.01f, Screen.height * 0.02f , Screen.width * 0.1f , Screen.height * 0.1f )  , string.Empty + score , myskin.customStyles[0])	;
		}
		else
		{
			GUI.DrawTexture (new Rect (Screen.width * 0, Screen.height * 0, Screen.width * 1 , Screen.height * 1 ) , gamepaused_bg);
			//if button 
			if (GUI.Button (new Rect (Screen.width * 0.33f, Screen.height * 0.3f, Screen.width  * 0.35f, Screen.height * 0.23f),string.Empty, myskin.customStyles[10])) 
			{
				is_paused=false;
				Time.timeScale=1;
			}
			if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.53f, Screen.width  * 0.25f, Screen.height * 0.14f),string.Empty , myskin.customStyles[11]))
			{
			 	// The time scale persists across scene loads, so it must return to 1 before
			 	// leaving; otherwise the next scene would start frozen.
			 	Time.timeScale=1;
				Application.LoadLevel(0);  }
			if (GUI.Button (new Rect (Screen.width * 0.33f, Screen.height * 0.67f, Screen.width  * 0.35f, Screen.height * 0.23f),string.Empty , myskin.customStyles[6])) 
			{
				Time.timeScale=1;
				Application.LoadLevel(Application.loadedLevel); 
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
