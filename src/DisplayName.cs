/*
 * Once at start, shows on this label the unitName of the Unit on the object tagged nameTag.
 */
using TMPro;
using UnityEngine;


public class DisplayName: MonoBehaviour
{
    [SerializeField] private string nameTag;
    private string nameText;
    
    private void Start()
    {
	    nameText = GameObject.FindGameObjectWithTag(nameTag).GetComponent<Unit>().unitName;
	    GetComponent<TextMeshProUGUI>().text = nameText;
    }
}
