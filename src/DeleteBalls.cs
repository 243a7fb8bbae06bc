using UnityEngine;

public class DeleteBalls : MonoBehaviour {

	private float activeTime;

	// Use this for initialization
	void Start () {
		activeTime = 0f;
	}
	
	// Update is called once per frame
	void Update () {
		activeTime += Time.deltaTime; 
		
		// Removes a ball after 10 seconds; an object named exactly "Circle" is never removed.
		if (activeTime >= 10f && name != "Circle")
		{
			activeTime = 0f;
			Destroy(gameObject);
		}
	}
}
