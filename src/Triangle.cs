/*
 * Drives a triangle hurdle pair: one of the sibling pieces named up and down moves up and down,
 * the player scores on leaving the trigger, and the first entry places the next pair 12 units
 * ahead while triangles are still the hurdle chosen by PlayerMovement.check.
 */
using UnityEngine;

public class Triangle : MonoBehaviour {

	PlayerMovement player;
	GameObject up;
	GameObject down;
	bool is_created;
	float speed;
	float switchTime;
	void Start()
	{
		speed = 1;
		switchTime = 1.5f;
		GameObject player_obj = GameObject.FindGameObjectWithTag("Player");//assigning player from script
		if(player_obj)
		{
			player = player_obj.GetComponent<PlayerMovement>();
		}
		is_created = false;
		foreach(Transform t in transform.parent)
		{
			if(t.name == "up")//assign up variable
			{
				up = t.gameObject;
			}
			if(t.name == "down")//assign down variable
			{
				down = t.gameObject;
			}
		}
		//start moving triangles
		if(transform.parent.position.y > 1)
		{
			// Pairs placed above y 1 move the down piece, and pairs below move the up piece. At
			// exactly 1, neither piece moves. Each switch reverses the velocity, so the piece
			// swings back every 1.5 seconds.
			down.GetComponent<Rigidbody2D>().velocity = Vector2.up * speed;
			InvokeRepeating("Switchdown",0.0f,switchTime);
		}
		else if(transform.parent.position.y < 1)
		{
			up.GetComponent<Rigidbody2D>().velocity = Vector2.up * -speed;
			InvokeRepeating("Switchup",0.0f,switchTime);
		}
	}

	void Switchdown()
	{
		//switch triangles wrt to time
		down.GetComponent<Rigidbody2D>().velocity *= -1;

	}

	void Switchup()
	{
		//switch triangles wrt to time
		up.GetComponent<Rigidbody2D>().velocity *= -1;
	}


	void OnTriggerExit2D(Collider2D col)
	{
		if(col.tag == "Player")
		{
			GameGUI.score++;
		}
	}

	//create other triangles
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "Player")
		{
			if(!is_created)
			{

				// The range -0.5 to 2.5 spans 1, so the next pair may move either piece.
				float y = Random.Range(-0.5f,2.5f);
				Vector3 target_pos = new Vector3(transform.parent.position.x + 12,y,transform.position.z);
				// If no player was found, nothing is spawned and is_created stays false, so the
				// parent is never removed.
				if(player)
				{
					if(PlayerMovement.check == 3)
					{
						Instantiate(player.triangle_obj,target_pos,Quaternion.identity);
					}
					is_created = true;
					Destroy(gameObject.transform.parent.gameObject,4.0f);
				}
			}
		}
	}

}
