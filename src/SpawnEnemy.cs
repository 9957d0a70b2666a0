/*
 * An overworld trigger that starts a fight. Player contact marks it and loads Combate, and on that
 * load it creates the encounter prefab. It persists across loads, hidden in Combate and shown
 * again in Main.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SpawnEnemy : MonoBehaviour
{
    [SerializeField] private GameObject enemyEncounterPrefab;
    
    bool spawning;

    void Start()
    {
        DontDestroyOnLoad(gameObject);
        SceneManager.sceneLoaded += SceneChecker;
    }

    void SceneChecker(Scene scene, LoadSceneMode mode)
    {
        // Cuando te encuentras con el enemigo, spawnea el combate
        if (scene.name == "Combate")
        {
            if (spawning)
            {
                Instantiate(enemyEncounterPrefab);
                // This removes only this component and its scene-load handler, so later loads
                // spawn nothing more, while the GameObject stays and is hidden below.
                Destroy(this);
                SceneManager.sceneLoaded -= SceneChecker;
            }
            gameObject.SetActive(false);
        }
        else if (scene.name == "Main")
        {
            gameObject.SetActive(true);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "PlayerMovement")
        {
            spawning = true;
            SceneManager.LoadScene("Combate");
        }
    }
}
