using UnityEngine;

public class GolemUnit : Unit
{

    private void Awake()
    {
        // Dependiendo de en que nivel estës te cambiaran los stats automaticamente
        switch (lvl)
        {
            case 1:
                maxHp = 1000;
                maxMp = 0;
                fAtack = 50;
                mAtack = 0;
                fdefense = 90;
                mdefense = -10;
                exp = 100;
                break;
            case 2:
                maxHp = 1100;
                maxMp = 0;
                fAtack = 100;
                mAtack = 0;
                fdefense = 110;
                mdefense = 0;
                exp = 110;
                break;
        }

        // OnAwake lo que hace es coger la posición que tienes puesta en el Prefab
        OnAwake();
    }
}
