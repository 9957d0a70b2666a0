using UnityEngine;

public class GameManager: MonoBehaviour
{
	public int exp;
	
	private void Awake()
	{
		// Esto es para que el GameManager siga teniendo los datos que quieres que tenga entre escenas
		DontDestroyOnLoad(this);
	}
}
