/*
 * Loads Main, then adds the Characters scene on top of it.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class StartHandndler : MonoBehaviour
{
    public void Starting()
    {
        SceneManager.LoadScene("Main");
        SceneManager.LoadScene("Characters", LoadSceneMode.Additive);

    }
}
