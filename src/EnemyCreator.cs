using UnityEngine;

public class EnemyCreator : MonoBehaviour
{
    private void Awake()
    {
	    // Persists across scenes, but Start runs only once, so each enemy is spawned only once.
	    DontDestroyOnLoad(this);
    }

    private void Start()
    {
	    GameObject spawned = Instantiate(enemy1);
	    spawned.transform.position = pos1.position;
	    spawned = Instantiate(enemy2);
	    spawned.transform.position = pos2.position;
	    spawned = Instantiate(enemy3);
	    spawned.transform.position = pos3.position;
    }

    public GameObject enemy1;
    public Transform pos1;

    public GameObject enemy2;
    public Transform pos2;

    public GameObject enemy3;
    public Transform pos3;
}
