/*
 * Keeps the camera on the object tagged PlayerMovement every frame, with z fixed at -10.
 */
using UnityEngine;

public class CameraMotor: MonoBehaviour 
{
	private Transform target;
	
	private void Start()
	{
		target = GameObject.FindGameObjectWithTag("PlayerMovement").GetComponent<Transform>();
	}
	
	private void Update() 
		{ 
		transform.position = new Vector3(target.position.x, target.position.y, -10); 
		}
}
