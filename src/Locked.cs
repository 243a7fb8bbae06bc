/*
 * Component with an empty Start and Update that adds no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class Locked : MonoBehaviour
{
	private void Start(){
	}

	private void Update(){
	}
}
