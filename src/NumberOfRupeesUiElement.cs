/*
 * Shows the rupee count from Stats once at start; later changes to the wallet are not shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class NumberOfRupeesUiElement : MonoBehaviour {

	// Use this for initialization
	void Start () {
		    Text text = this.GetComponent<Text>();
	        int numberOfRupees = Stats.getInstance().RupeesInWallet;
	        text.text = numberOfRupees.ToString();	
	}
}
