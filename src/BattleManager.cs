using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

/// <summary>
/// Drives one battle scene as a state machine; setting StateHandler is what starts each phase's
/// coroutine.
/// </summary>
public class BattleManager : MonoBehaviour {
    
    public enum GameState {
		Start, PlayerTurn, EnemyTurn, Win, Lose
	}

	[SerializeField] GameState state;

	private GameObject enemy;
	private GameObject player;
	private GameObject playerMove;

	private Unit enemyUnit;
	private Unit playerUnit;

	private float aRandomValue;

	private GameManager gameManager;

	public string stateText;

	private bool playerCool;

	// Empieza la escena, busca todos los componentes necasarios y empieza la pelea
    public void Start()
    {
	    gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		playerCool = false;
		
		enemy = GameObject.FindGameObjectWithTag("EnemyCombat");
		enemyUnit = enemy.GetComponent<Unit>();
		
		player = GameObject.FindGameObjectWithTag("PlayerCombat");
		playerUnit = player.GetComponent<Unit>();
		
	    // Goes through the property, not the field, so the Start case's coroutine actually runs.
	    StateHandler = GameState.Start;
    }

	// Maquina de estados
    public GameState StateHandler
	{
        get => state;
        // Every assignment re-enters this switch, so a coroutine that sets the next state starts
        // the next phase itself.
        set
        {
            state = value;

            switch (state)
            {
                case GameState.Start:
                    StartCoroutine(EmpezarCombate());
                    break;
			    case GameState.PlayerTurn:
				    stateText = "Es el turno de:" + playerUnit.unitName;
				    // Opening the input gate here means button presses are ignored until the
				    // player's turn has really begun.
				    playerCool = true;
					break;
				case GameState.EnemyTurn:
					stateText = "Es el turno de:" + enemyUnit.unitName;
					StartCoroutine(EnemyAtack());
					break;
				case GameState.Lose:
					StartCoroutine(AcabaCombate(GameState.Lose));
					break;
				case GameState.Win:
					StartCoroutine(AcabaCombate(GameState.Win));
					break;
			}
		}
    }

	// Fórmula para decidir el turno inicial
    private IEnumerator EmpezarCombate()
    {
        stateText = "EMPIEZA EL COMBATE";

        yield return new WaitForSeconds(1);

        aRandomValue = UnityEngine.Random.value;

        // Random.value lies in [0, 1], so each side opens about half the time; the else branch
        // covers every other value.
        if (aRandomValue < 0.5)
        {
            StateHandler = GameState.EnemyTurn;
        }
        else if (aRandomValue >= 0.5)
        {
            StateHandler = GameState.PlayerTurn;
        }
    }

	// Aquí depende de si has ganado o has perdido el combate hace unas cosas determinadas
	// Si has ganado te da las exp del enemigo
	// Si has perdido te destruye el prota
    private IEnumerator AcabaCombate(GameState final)
    {
	    if (final == GameState.Lose)
		    {
			    stateText = "DERROTA!";
			    
			    // Only the hero is destroyed on a loss; no scene is loaded here.
			    Destroy(player);
			    
			    yield return null;
		    }
		    else if(final == GameState.Win)
		    {
			    stateText = "HAS GANADO!";
				yield return new WaitForSeconds(1);
			    
				// The reward is read before any destroy so that enemyUnit is still valid.
				stateText = "Ganas:" + enemyUnit.exp.ToString() + "Exp";
				gameManager.exp += enemyUnit.exp;
				
				yield return new WaitForSeconds(1);
			    
				// LoadScene finishes on a later frame, so both destroys still run in this one.
				SceneManager.LoadScene("Main");
				Destroy(player);
				Destroy(enemy);
		    }
    }

	// Aquí el enemigo ataca por defecto y se comprueba si asigna la vida del jugador a 0
    private IEnumerator EnemyAtack()
    {
        yield return new WaitForSeconds(1);

        // Damage is attack minus defense, floored at 0: a higher defense takes no HP, and gives none.
        playerUnit.curHp -= Math.Max(0, enemyUnit.fAtack - playerUnit.fdefense);
        
		yield return new WaitForSeconds(1);

        if (playerUnit.curHp > 0)
        {
            StateHandler = GameState.PlayerTurn;
            
			yield return null;
        }
        else
        {
            // Clamped so that the HP shown never drops below zero.
            playerUnit.curHp = 0;
            StateHandler = GameState.Lose;
            
			yield return null;
        }
    }

	// El ataque fisico de nuestro pj
    public void BotonAtaqueFisico()
    {
        // playerCool is cleared as soon as an action starts, so a second click can't queue another
        // action in the same turn.
        if (playerCool)
        {
            if (state == GameState.PlayerTurn)
            {
                StartCoroutine(AtaqueFisico());
                playerCool = false;
            }
            else
            {
                playerCool = true;
            }
        }
    }

	// Aquí no hay ninguna complicación, solo mira si la vida del enemigo es < 0 o no y en consecuencia te da el estado
    private IEnumerator AtaqueFisico()
    {
        // Same formula as the enemy's attack. For example, 100 - 90 against a level 1 golem deals
        // 10.
        enemyUnit.curHp -= Math.Max(0, playerUnit.fAtack - enemyUnit.fdefense);

        yield return new WaitForSeconds(0.5f);

        if (enemyUnit.curHp > 0)
        {
            StateHandler = GameState.EnemyTurn;

            yield return null;
        }
        else if(enemyUnit.curHp <= 0)
        {
            enemyUnit.curHp = 0;
			
			yield return new WaitForSeconds(0.5f);
            
			StateHandler = GameState.Win;
            
			yield return null;
        }
    }

	// Parecido al fisico pero este tiene mana
    public void BotonAtaqueMagico(int mana)
    {
        if (playerUnit.curMp >= mana && playerCool == true)
        {
            if (state == GameState.PlayerTurn)
            {
                StartCoroutine(AtaqueMagico(mana));
                playerCool = false;
            }
            else
            {
                playerCool = true;
            }
        }
    }
	
	// Lo mismo de antes pero con magico
    private IEnumerator AtaqueMagico(int mana)
    {
	    // There is no delay before the state changes, unlike the physical attack.
	    enemyUnit.curHp -= playerUnit.mAtack - enemyUnit.mdefense;
        
		if (enemyUnit.curHp > 0)
        {
            // Mana is only spent after damage has been applied, and it is spent in both branches.
            playerUnit.curMp -= mana;
            StateHandler = GameState.EnemyTurn;
            yield return null;
        }
        else if (enemyUnit.curHp <= 0)
        {
            enemyUnit.curHp = 0;
            playerUnit.curMp -= mana;
            StateHandler = GameState.Win;
            yield return null;
        }
    }

	// Curar el numero curHP
    public void BotonCura(int mana)
    {
        // The heal is refused at full HP, so mana is never spent for nothing.
        if (playerUnit.curMp >= mana && playerUnit.curHp < playerUnit.maxHp && playerCool == true)
        {
	        if (state == GameState.PlayerTurn)
            {
                StartCoroutine(Cura(mana));
                playerCool = false;
            }
            else
            {
                playerCool = true;
            }
        }
    }
	
	// Pone la vida del pj a su maxima estadistica
    private IEnumerator Cura(int mana)
    {
        // This is a full heal, not a fixed amount.
        playerUnit.curHp = playerUnit.maxHp;
        playerUnit.curMp -= mana;
        
		yield return new WaitForSeconds(0.5f);
        
		StateHandler = GameState.EnemyTurn;
    }
}
