/*
 * Removes its own object at scene start when selfCollected is set.
 */
using UnityEngine;

public class Collectable : MonoBehaviour
{
	public bool selfCollected;

	public void Start()
	{
		if (selfCollected)
		{
			Destroy(gameObject);
		}
	}
}
