using UnityEngine;

public class PlayerUnit : Unit
{
    private Animator animator;
    private GameManager gameManager;
		
    private void Awake()
    {
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        
        //Guarda la exp del Game Manager para que los cálculos sean posibles
        exp = gameManager.exp;
        
        // Inicia la animación del pj
        animator = GetComponent<Animator>();
        animator.Play("Player_IDLE");
        
        // Calculamos cuál es el nivel actual del personaje
        SetLvl();
        
        // Depende de en que nivel estés, se te va a cambiar los stats del personaje
        switch (lvl)
        {
            case 1:
		        maxHp = 100;
                maxMp = 100;
                fAtack = 100;
                mAtack = 100;
                fdefense = 40;
                mdefense = 40;
                break;
            case 2:
                maxHp = 150;
                maxMp = 150;
                fAtack = 120;
                mAtack = 120;
                fdefense = 60;
                mdefense = 60;
                break;
            case 3:
                maxHp = 200;
                maxMp = 200;
                fAtack = 130;
                mAtack = 130;
                fdefense = 80;
                mdefense = 80;
                break;
        }
        
        // OnAwake coge la posición que has puesto en el Prefab
        OnAwake();
    }

    public void SetLvl()
    {
        // Calcula que nivel tiene el pj con la exp del Game Manager
	    if (exp < 100)
        {
            lvl = 1;
        }
	    else if(exp < 300)
        {
            lvl = 2;
        }
	    else
        {
            lvl = 3;
        }
    }
}
