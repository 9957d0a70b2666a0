using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class StatsBar : MonoBehaviour
{
    enum types
    {
        Hp, Mp
    }

    [SerializeField]
    private string targetTag;
    [SerializeField]
    private types type;

    private int val;

    void Start()
    {
	    if (type == types.Hp)
	    {
		    gameObject.GetComponent<Slider>().minValue = 0;
		    gameObject.GetComponent<Slider>().maxValue = GameObject.FindGameObjectWithTag(targetTag).GetComponent<Unit>().maxHp;
	    }

	    if (type == types.Mp)
	    {
		    gameObject.GetComponent<Slider>().minValue = 0;
		    gameObject.GetComponent<Slider>().maxValue = GameObject.FindGameObjectWithTag(targetTag).GetComponent<Unit>().maxMp;
	    }
    }

    private void FixedUpdate()
    {
	    if (type == types.Hp)
	    {
		    // Este If funciona en el caso de que la vida del pj sea menor que 0, entonces el slider se quedará en 0, pues nadie piensa con numeros negativos
		    if (GameObject.FindGameObjectWithTag(targetTag).GetComponent<Unit>().curHp <= 0)
		    {
			    val = 0;
			    gameObject.GetComponent<Slider>().value = val;
			    // The same object must have both a Slider and a TextMeshProUGUI.
			    gameObject.GetComponent<TextMeshProUGUI>().text = 0.ToString();
		    }
		    else
		    {
			    val = GameObject.FindGameObjectWithTag(targetTag).GetComponent<Unit>().curHp;
			    
			    gameObject.GetComponent<Slider>().value = val;
			    gameObject.GetComponent<TextMeshProUGUI>().text = GameObject.FindGameObjectWithTag(targetTag).GetComponent<Unit>().curHp.ToString();
		    }
	    }
	    else if (type == types.Mp)
	    {
		    // Este If funciona en el caso de que el mana sea menor que 0, entonces el slider se quedará en 0, pues nadie piensa con numeros negativos
		    if (GameObject.FindGameObjectWithTag(targetTag).GetComponent<Unit>().curMp <= 0)
		    {
			    val = 0;
			    gameObject.GetComponent<Slider>().value = val;
			    gameObject.GetComponent<TextMeshProUGUI>().text = 0.ToString();
		    }
		    else
		    {
			    val = GameObject.FindGameObjectWithTag(targetTag).GetComponent<Unit>().curMp;
			    
			    gameObject.GetComponent<Slider>().value = val;
			    gameObject.GetComponent<TextMeshProUGUI>().text = GameObject.FindGameObjectWithTag(targetTag).GetComponent<Unit>().curMp.ToString();
		    }
	    }
    }
}
