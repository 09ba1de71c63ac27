using UnityEngine;

public class Startup : MonoBehaviour {
	public GameObject player;
	public GameObject camera_obj;
	public GameObject particle_obj;
	bool draw_button;
	// Use this for initialization
	void Start () {
		draw_button = true;
	}
	//Allows you to play the game when you click it
	void OnGUI()
	{
		if(draw_button == true)
		{
			if(Input.GetMouseButtonDown(0))
			{
				draw_button = false;
				particle_obj.SetActive(true);
				player.GetComponent<Rigidbody2D>().velocity = Vector2.right * 2;
			}
		}
	}


	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "Player")
		{
			//enable camera, background and player
			camera_obj.GetComponent<CameraFollow>().enabled = true;
			camera_obj.GetComponentInChildren<BackgroundRepeat>().enabled = true;
			player.GetComponent<PlayerMovement>().enabled = true;
			Destroy(transform.parent.gameObject,10.0f);
		}
	}


	void Update () {

	}


}
