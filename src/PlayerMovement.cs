using UnityEngine;

public class PlayerMovement : MonoBehaviour {

	public float speed;
	public bool is_tilt;
	public GameObject triangle_obj;
	public GameObject maincircle;//circle hurdle
	public GameObject mainpipe;//pipe hurdle
	public GameObject maintriangle;//triangle hurdle
	public GameObject mainrock;//rock hurdle
	public GameObject camera_obj;
	public GameObject particle_obj;//particle to display when player dies
	[HideInInspector]
	public static int check;//To switch hurdles wrt to numbers
	BackgroundRepeat bg;
	bool up_pressed;



	void Start()
	{
		//automatically initiated
		GetComponent<Rigidbody2D>().velocity = Vector2.right * 4;
		bg = camera_obj.GetComponentInChildren<BackgroundRepeat>();
		up_pressed = false;
		Instantiate(maintriangle,new Vector3(transform.position.x+ 8,maintriangle.transform.position.y,0.0f),Quaternion.identity);
		check = 3;
		bg.changetex();
		InvokeRepeating("switchhurdle",30.0f,30.0f);
	}


	void switchhurdle()
	{
		//Right from the start the hurdle is created automatically and then every 30 seconds the next hurdle is active.
		//Every hurdle is selected randomly, same hurdle won't occure twice in a row.
		print("switch");
		int x = check;
		check = Random.Range(1,5);//random in range of 1-4
		print("val "+check);
		if(x == check)
		{
			if(x==4)
			{
				check--;
			}
			else if(x == 1)
			{
				check++;
			}
			else
			{
				check++;
			}
		}
		if(check == 1)//picked 1 from random
		{
			Instantiate(maincircle,new Vector3(transform.position.x + 24,maincircle.transform.position.y,0.0f),Quaternion.identity);
		}
		else if(check==2)//picked 2 from random
		{
			Instantiate(mainpipe,new Vector3(transform.position.x + 24,mainpipe.transform.position.y,0.0f),Quaternion.identity);
		}
		else if(check==3)//picked 3 from random
		{
			Instantiate(maintriangle,new Vector3(transform.position.x +24,maintriangle.transform.position.y,0.0f),Quaternion.identity);
		}
		else if(check==4)//picked 4 from random
		{
			Instantiate(mainrock,new Vector3(transform.position.x + 36,mainrock.transform.position.y,0.0f),Quaternion.identity);
		}
		bg.changetex();
	}
	void Update () {
		//movement of player
		if(Input.GetMouseButtonDown(0))
		{
			up_pressed = true;
		}
		if(Input.GetMouseButtonUp(0))
		{
			up_pressed = false;
		}

		if(up_pressed)
		{
			transform.Translate(Vector3.up * speed *Time.deltaTime);
		}
		else
		{
			transform.Translate(Vector3.down * speed *Time.deltaTime);
		}
	
	}

	void OnCollisionEnter2D(Collision2D col)
	{
		if(col.collider.tag == "Hurdle")
		{
			GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			GetComponent<PlayerMovement>().enabled = false;
			camera_obj.GetComponent<CameraFollow>().enabled = false;
			Instantiate(particle_obj,new Vector3(transform.position.x,transform.position.y -1,transform.position.z),Quaternion.identity);
			camera_obj.GetComponent<GameGUI>().playerdead();
			Destroy(gameObject);
		}
	}


	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag =="Hurdle")
		{
			GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			GetComponent<PlayerMovement>().enabled = false;
			camera_obj.GetComponent<CameraFollow>().enabled = false;
			Instantiate(particle_obj,new Vector3(transform.position.x,transform.position.y -1,transform.position.z),Quaternion.identity);
			camera_obj.GetComponent<GameGUI>().playerdead();
			Destroy(gameObject);
		}
	}
}
