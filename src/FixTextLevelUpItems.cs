/*
 * Splits a TextMesh label that is longer than one row into two rows. When the component is enabled
 * and the text has no newline yet, AdjustTextFunct looks for a space at or before the row limit
 * and replaces it with a newline. If there is no such space, it cuts the text at the limit and
 * adds a hyphen.
 */
using UnityEngine;
using System.Collections;

public class FixTextLevelUpItems : MonoBehaviour {
	private bool oncepertext = true;
	private int MaxCharNoInOneRow = 19;
	void OnEnable(){
		if (!this.transform.GetComponent <TextMesh>().text.Contains ("\n"))
			AdjustTextFunct ();

	}
	void Update(){

	}
	IEnumerator AdjustText () {

		yield return new WaitForSeconds (0.2f);

		AdjustTextFunct ();
	}
	public void AdjustTextFunct(){
		// The row limit is 19 characters, or 20 when the stored "jezik" preference is "Spanski";
		// once raised, the field stays at 20 for this component.
		if (PlayerPrefs.GetString ("jezik", "Engleski").Equals ("Spanski")) {
						MaxCharNoInOneRow = 20;
				}
		bool Prelomio = false;
		char[] myCharArr = this.transform.GetComponent <TextMesh>().text.ToCharArray();
		if (myCharArr.Length > MaxCharNoInOneRow) {
						// The scan runs from the limit down to 0, so the rightmost space wins and
						// the Prelomio flag stops any further splits. For example, "Extra large
						// shield bonus" (24 chars) hits a space at index 18 and becomes "Extra
						// large shield" and "bonus".
						for (int i = MaxCharNoInOneRow; i > -1; i--) {
								if (myCharArr [i].Equals (' ') && !Prelomio) {
										Prelomio = true;
										string s1 = this.transform.GetComponent <TextMesh>().text.Substring (0, i);
										string s2 = this.transform.GetComponent <TextMesh>().text.Substring (i + 1);
										this.transform.GetComponent <TextMesh>().text = s1 + "\n" + s2;
								}
						}
				}
				// When no space exists within the first limit+1 characters, the text is cut hard
				// at the limit and a hyphen marks the break.
				if (!Prelomio && myCharArr.Length > MaxCharNoInOneRow) {
						string s1 = this.transform.GetComponent <TextMesh>().text.Substring (0, MaxCharNoInOneRow);
						string s2 = this.transform.GetComponent <TextMesh>().text.Substring (MaxCharNoInOneRow);
						this.transform.GetComponent <TextMesh>().text = s1 + "-\n" + s2;
				}

	}
}
