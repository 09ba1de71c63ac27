/*
 * Draws the main menu with immediate-mode GUI. A splash image shows for two seconds, then a
 * background with a music toggle, play, quit and two store-link buttons, plus the saved high
 * score. Start seeds the music and HighScore preferences so later reads always find a value, and
 * the game scene reads the same keys. A quit flag swaps the main buttons for a yes/no prompt.
 */
using UnityEngine;

public class Mainmenu : MonoBehaviour {

public Texture2D background;
public Texture2D splash;
public Texture2D music_on;
public Texture2D music_off;
public AudioClip button_click;
public GUISkin myskin;

private bool is_quit;
/// <summary>
/// removesplash clears this two seconds after Start; until then OnGUI draws only the splash.
/// </summary>
private bool is_splash;
/// <summary>
/// 1 means music on and 0 means off, matching the saved music key.
/// </summary>
private int music_state;
// Use this for initialization
	void Start () {
		is_quit=false;
		is_splash=true;
		Invoke ("removesplash",2 );

		if (PlayerPrefs.HasKey("music"))
		{
			music_state=PlayerPrefs.GetInt("music");
		}
		else
		{
			PlayerPrefs.SetInt("music" , 1);
			music_state=1;
		}

		if (!PlayerPrefs.HasKey("HighScore"))
		{
			PlayerPrefs.SetInt("HighScore" , 0);
		}
	}
	void removesplash()
	{
		is_splash=false;
	}
	void OnGUI()
	{
		GUI.skin=myskin;
		// The font size follows screen width, so a screen 1200 pixels wide gets 40.
		myskin.customStyles [0].fontSize = Screen.width / 30;
		myskin.customStyles [0].normal.textColor = Color.white;
			if (is_splash)
				GUI.DrawTexture (new Rect (Screen.width * 0 , Screen.height * 0 , Screen.width * 1 , Screen.height * 1) , splash);
			else
			{
				GUI.DrawTexture (new Rect (Screen.width * 0, Screen.height * 0, Screen.width * 1 , Screen.height * 1 ) , background);
			//if button 
			if (!is_quit)
				{
				if (music_state==1)
				{
						// Every rect is a fraction of the screen, so the layout scales. The
						// toggle's style (index 13 when on, 14 when off) shows the current state.
						if (GUI.Button (new Rect (Screen.width * 0.84f, Screen.height * 0.03f , Screen.width  * 0.15f, Screen.height * 0.24f ), string.Empty , myskin.customStyles[13]))
						{ 
						PlayerPrefs.SetInt("music" , 0);
						music_state=0;
						// Only this object's AudioSource volume changes here; the saved key is
						// what the game scene checks before it plays music.
						audio.volume=0;
					    }
				
				}
				else 
				if (GUI.Button (new Rect (Screen.width * 0.84f, Screen.height * 0.03f , Screen.width  * 0.15f, Screen.height * 0.24f ), string.Empty , myskin.customStyles[14]))
				{
					PlayerPrefs.SetInt("music" , 1);
					music_state=1;
					audio.volume=1;
					audio.PlayOneShot(button_click);
				}
				if (GUI.Button (new Rect (Screen.width * 0.31f /* x*/ , Screen.height * 0.25f /* y*/ , Screen.width  * 0.35f /* width*/, Screen.height * 0.25f /*height*/),string.Empty,myskin.customStyles [1]))
				{
					audio.PlayOneShot(button_click);
					// Loads scene index 1; GameGUI comes back to this menu by loading index 0.
					Application.LoadLevel(1); 
				}
				
				if (GUI.Button (new Rect (Screen.width * 0.34f, Screen.height * 0.52f, Screen.width  * 0.28f, Screen.height * 0.25f),string.Empty,myskin.customStyles [2]))
				{
					audio.PlayOneShot(button_click);
					is_quit=true; 
				}
				
				if (GUI.Button (new Rect (Screen.width * 0.6f /* x*/ , Screen.height * 0.35f /* y*/ , Screen.width  * 0.12f /* width*/, Screen.height * 0.4f /*height*/),string.Empty,myskin.customStyles [3]))
				{
					audio.PlayOneShot(button_click);
					Application.OpenURL("https://play.google.com/store/search?q=IxriVan");
					
				}
				
				if (GUI.Button (new Rect (Screen.width * 0.24f /* x*/ , Screen.height * 0.35f /* y*/ , Screen.width  * 0.12f /* width*/, Screen.height * 0.4f /*height*/),string.Empty,myskin.customStyles [4]))
				{

					audio.PlayOneShot(button_click);

					Application.OpenURL("market://details?id=com.ixrivan.BlackSea");
					
				}
				
				
				
				//high score
				GUI.Label (new Rect (Screen.width * 0.36f , Screen.height * 0.8f  , Screen.width * 0.1f , Screen.height * 0.1f) , "High Score:" + PlayerPrefs.GetInt("HighScore")  , myskin.customStyles[0]);
				}
				else
				{
				// The quit prompt's first button exits the application, and the second clears
				// is_quit to bring the main buttons back.
				if (GUI.Button (new Rect (Screen.width * 0.26f, Screen.height * 0.3f, Screen.width  * 0.3f, Screen.height * 0.25f),string.Empty,myskin.customStyles [7])) //yaass
					{ 
					audio.PlayOneShot(button_click);
						Application.Quit(); 
					}
					if (GUI.Button (new Rect (Screen.width * 0.36f, Screen.height * 0.35f, Screen.width  * 0.3f, Screen.height * 0.25f),string.Empty,myskin.customStyles [8])) 
					{
						audio.PlayOneShot(button_click);
						is_quit=false; 
				      }
				}
				}
	}
}
