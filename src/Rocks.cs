/*
 * Keeps a chain of rock hurdles going: each time the player leaves this trigger a point is scored,
 * and on the first entry the next rock group is placed ahead while rocks are still the hurdle
 * chosen by PlayerMovement.check.
 */
using UnityEngine;

public class Rocks : MonoBehaviour {

	public GameObject rock_object;

	bool is_created;

	void Start () {
		is_created = false;
	}
	
	void Update () {
	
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
			// is_created limits the spawn and the 4-second removal of the parent to one time per
			// hurdle, even if the player enters again.
			if(!is_created)
			{
				if(PlayerMovement.check == 4)
				{
					//To create rocks from small to big.
					Vector3 target_pos = new Vector3(transform.parent.position.x + 24,rock_object.transform.position.y,rock_object.transform.position.z);
					GameObject rock = Instantiate(rock_object,target_pos,Quaternion.identity) as GameObject;
					float y = Random.Range(-1f,1f);
					print("r: "+y);
					GameObject smallrock = rock.transform.FindChild("SmallRock").gameObject;
					// Only the SmallRock child's local y changes, to a random value from -1 to 1.
					smallrock.transform.localPosition = new Vector3(smallrock.transform.localPosition.x,y,smallrock.transform.localPosition.z);
				}
				is_created = true;
				Destroy(gameObject.transform.parent.gameObject,4.0f);
			}
		}
	}

}
