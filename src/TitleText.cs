/*
 * Sets the title label's two-line text when the scene starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleText : MonoBehaviour {

    public Text titleText;

	// Use this for initialization
	void Start () {

        titleText.text = "Tap Of\nLegend" ;

	}
	

}
