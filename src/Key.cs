/*
 * On the player's trigger contact, sets canOpen on openTarget's Locked component and removes
 * itself.
 */
using UnityEngine;

public class Key : Collectable
{
    [SerializeField] GameObject openTarget;

    private void OnTriggerEnter2D(Collider2D other)
    {
	    if (other.CompareTag("PlayerMovement"))
	    {
		    openTarget.GetComponent<Locked>().canOpen = true;
		    Destroy(gameObject);
	    }
    }
}
