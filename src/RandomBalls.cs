/*
 * Once a second spawns a copy of circle at a random x from -8 to 8 and y from 7 to 12.
 */
using UnityEngine;

public class RandomBalls : MonoBehaviour {

public GameObject circle;
	private float activeTime; 

	private Vector3 originalScale;


	// Use this for initialization
	void Start () {
		// Captured once so each spawn's 0.1 to 2 factor applies to the base size; the template
		// itself is rescaled and the copy inherits it.
		originalScale = circle.GetComponent<Transform>().localScale;
	}
	
	// Update is called once per frame
	void Update () {
		
		activeTime += Time.deltaTime; 

		if (activeTime >= 1f)
		{
			activeTime = 0f;
			
			//randSize
			circle.GetComponent<Transform>().localScale = originalScale * Random.Range(0.1f, 2f);
			
			Instantiate(circle, new Vector3(Random.Range(-8f, 8f), Random.Range(7f,12f), 0f), Quaternion.identity);
		}
	}
}
