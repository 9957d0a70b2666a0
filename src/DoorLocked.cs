/*
 * A door that opens on player contact once a Key has set canOpen.
 */
using UnityEngine;

public class DoorLocked: Locked
{
	
	[SerializeField] private Sprite close;
	[SerializeField] private Sprite open;

	BoxCollider2D collider;
	
	SpriteRenderer sprite;
	
	private void Start()
	{
		collider = GetComponent<BoxCollider2D>();
		sprite = GetComponent<SpriteRenderer>();
	}
	
	// Solo abre la puerta si tiene la llave
	private void OnCollisionEnter2D(Collision2D other)
	{
		if (other.collider.CompareTag("PlayerMovement") && canOpen)
		{
			sprite.sprite = open;
			// With the collider off, the door no longer blocks, so the player can walk through.
			collider.enabled = false;
		}
	}
}
