/*
 * Drives the overworld player: Input System move values set a Rigidbody2D velocity on each physics
 * step and pick a walk animation. The object persists across scenes. Loading Combate clears
 * movement, spawns the playerCombat prefab and hides this object, and loading Main shows it again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.InputSystem;

public class PlayerMovement : MonoBehaviour
{
    /// <summary>
    /// This is multiplied by fixedDeltaTime, so at a 0.02 s step a full input gives 5000 × 0.02 =
    /// 100 units per second.
    /// </summary>
    private float vel = 5000f;

    private Rigidbody2D body;

    private Vector2 move;
    
    private Animator animator;

    private string currentState;

    [SerializeField] GameObject playerCombat;

    private void Start()
    {
        SceneManager.sceneLoaded += OnSceneLoading;
        DontDestroyOnLoad(gameObject);

        
        body = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        
        move = Vector2.zero;
    }

    private void OnMove(InputValue value)
    {
        // Normalizing keeps diagonal speed equal to straight speed. A diagonal becomes about
        // (0.71, 0.71), which matches none of the ±1 checks, so the last clip keeps playing.
        move = value.Get<Vector2>().normalized;
    }  
    
    private void FixedUpdate()
    {
	    //Animaciones de ir hacia arriba y abajo
        if (move.x == 0 && move.y == 0)
        {
            ChangeAnimation("Player_IDLE");
        }
        else if (move.y == 1)
        {
            ChangeAnimation("Player_UP");
        }
        else if (move.y == -1)
        {
            ChangeAnimation("Player_DOWN");
        }

        //Animaciones de ir izquierda y derecha
        if (move.x == 1)
        {
            ChangeAnimation("Player_RIGHT");
        }
        else if (move.x == -1)
        {
            ChangeAnimation("Player_LEFT");
        }
        else if (move.y == 0 && move.x == 0)
        {
	        body.velocity = Vector2.zero;
        }
        
        body.velocity = move * vel * Time.fixedDeltaTime;
	    
    }
    
    
    
    //Escondemos el GameObject para que no ocurra algo indebido en Combate
    void OnSceneLoading(Scene scene, LoadSceneMode mode)
    {
	    if(scene.name == "Combate")
	    {
		    move = Vector2.zero;
		    Instantiate(playerCombat);
		    gameObject.SetActive(false);
	    }
	    else if (scene.name =="Main")
	    {
		    gameObject.SetActive(true);
		    move = Vector2.zero;
	    }
    }
    
    // Juega las animaciones del personaje
    private void ChangeAnimation(string newState)
    {
        // currentState starts null, so the first request always plays.
        if (currentState == newState) return;

        currentState = newState;

        animator.Play(newState);
    }
}
