/*
 * On average, half the rings blink. For those chosen, the big ring toggles every one or two
 * seconds, starting at once.
 */
using UnityEngine;

public class Circleonoff : MonoBehaviour {
	
	public GameObject big_cricle;

	// Use this for initialization
	void Start () {

		int randomchoice=Random.Range(0,2);
		// The integer Range leaves out its upper bound, so this is 1 or 2.
		int randomTime=Random.Range (1,3);
		if ( randomchoice==1)
		{
			big_cricle.SetActive(true);
			InvokeRepeating("switchcircle",0f , randomTime);
		}
	}
	void switchcircle()
	{
		if (big_cricle.activeSelf)
			big_cricle.SetActive(false);
		else
			big_cricle.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
