/*
 * Sets slime stats for the lvl stored on the prefab, then calls Unit.OnAwake, which moves it to
 * its battle spot and fills HP and MP.
 */
using UnityEngine;

public class SlimeUnit : Unit
{
    private void Awake()
    {
        // Any lvl other than 1 or 2 keeps the serialized stats.
        switch (lvl)
        {
            case 1:
                maxHp = 50;
                maxMp = 10;
                fAtack = 50;
                mAtack = 50;
                fdefense = 20;
                mdefense = 20;
                exp = 101;
                break;
            case 2:
                maxHp = 100;
                maxMp = 20;
                fAtack = 60;
                mAtack = 60;
                fdefense = 40;
                mdefense = 40;
                exp = 20;
                break;
        }
        
        OnAwake();
    }
}
