/*
 * Holds the flag that a Key sets and DoorLocked checks before opening.
 */
using UnityEngine;

public class Locked : MonoBehaviour
{
    public bool canOpen;
}
