/*
 * Chains pipe hurdles: each time the player leaves the trigger a point is scored, and the first
 * entry places the next pipe 16 units ahead while pipes are still the chosen hurdle.
 */
using UnityEngine;

public class pipes : MonoBehaviour {

	public GameObject pipe_object;
	bool is_created;
	void Start()
	{
		is_created = false;
	}
	



	void OnTriggerExit2D(Collider2D col)
	{
		if(col.tag == "Player")
		{
			GameGUI.score++;//increment score
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "Player")
		{
			if(!is_created)
			{
				if(PlayerMovement.check == 2)
				{
					// The new pipe's height is random, from -1.4 to 4.1.
					float y = Random.Range(-1.4f,4.1f);
					Vector3 target_pos = new Vector3(transform.position.x + 16,y,pipe_object.transform.position.z);
				
					Instantiate(pipe_object,target_pos,Quaternion.identity);
				}
				is_created = true;
				Destroy(gameObject.transform.parent.gameObject,4.0f);
			}
		}
	}
}
