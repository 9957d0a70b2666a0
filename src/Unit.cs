using UnityEngine;

public class Unit : MonoBehaviour
{
	public int maxHp;
	public int curHp;
	public int maxMp;
	public int curMp;
	public int fAtack;
	public int mAtack;
	public int fdefense;
	public int mdefense;
	public int exp;

	 /// <summary>
	 /// Each unit moves to this marker when a battle begins.
	 /// </summary>
	 [SerializeField] private GameObject battlePosition;

	public string unitName;
	public int lvl;

	// Esto será el mismo para todos los hijos para que cogan la posición en la que están específicos en sus combates
	public void OnAwake()
	{
		// Subclasses must set their stats before calling this, because curHp and curMp are copied
		// from the maxima here.
		gameObject.transform.position = battlePosition.transform.position;
		curHp = maxHp;
		curMp = maxMp;
		// Appends to the name, so a second call would repeat the level suffix.
		unitName = unitName + " Lvl" + lvl.ToString();
	}
	
	private void Start()
	{
		
	}
}
