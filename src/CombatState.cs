/*
 * Every frame, copies BattleManager's stateText into this object's TextMeshPro label, looking both
 * up again each time.
 */
using TMPro;
using UnityEngine;

public class CombatState : MonoBehaviour
{
    int texto;
    
    void Update()
    {
	    gameObject.GetComponent<TextMeshProUGUI>().text = GameObject.Find("BattleManager").GetComponent<BattleManager>().stateText;
    }
}
