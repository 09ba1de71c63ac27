/*
 * Each time the player leaves the trigger, the score goes up by one. On the first entry, this may
 * spawn the next ring 16 units further on, and it destroys this ring's parent after 4 seconds.
 */
using UnityEngine;

public class Circle : MonoBehaviour {
public GameObject circle_object;
private bool is_created;

	// Use this for initialization
	void Start () {
		is_created = false;
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if (col.tag=="Player")
		{
			GameGUI.score++;		
		}
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		// is_created stops one ring from spawning more than one successor.
		if (col.tag=="Player" && !is_created)
		{
			if (PlayerMovement.check==1)
			{
				// The new ring's height is picked at random between -2 and 4.
				float randomY=Random.Range (-2f,4f);
				Vector3 newplace=new Vector3(transform.parent.position.x+16f , randomY ,circle_object.transform.position.z);
				Instantiate(circle_object , newplace , Quaternion.identity);
			}
			is_created=true;
			Destroy(gameObject.transform.parent.gameObject , 4);
		}
	}
}
