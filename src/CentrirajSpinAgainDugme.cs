/*
 * Keeps a label and a video icon centred as one group. Whenever the label's text changes, the
 * label is put back at its starting anchored position and its width is measured from glyph
 * advances, capped at 500. Then the label moves left and the icon is placed after a 25-unit gap.
 */
using UnityEngine;
using UnityEngine.UI;

public class CentrirajSpinAgainDugme : MonoBehaviour {
	public Text spinAgainText;
	public Image videoIcon;
	
	private Vector2 pocetnaPoz;
	private string s = string.Empty;
	private bool prviput = true;
	
	void Update()
    {
	    if(spinAgainText.text != s)
		{
			s = spinAgainText.text;
			Sredi();
		}
	}
	
	public void Sredi()
	{
		if(prviput)
		{
			prviput = false;
			pocetnaPoz = spinAgainText.GetComponent<RectTransform>().anchoredPosition;
		}
		else
		{
			// Restoring the start position first stops the leftward shift from adding up on every
			// text change.
			spinAgainText.GetComponent<RectTransform>().anchoredPosition = pocetnaPoz;
		}
		
		float duzinaTextBox = CalculateLengthOfMessage(spinAgainText);
		
		//Cim pocne da ide van BG-a, ovde sme da prekinemo dodavanje reci
		if(duzinaTextBox > 500)
		{
			duzinaTextBox = 500;
		}
		
		float sirinaVideoIkonice = 48;
		float spaziBetween = 25;
		float ukupnaDuzinaNiza = duzinaTextBox  + sirinaVideoIkonice + spaziBetween;
		float polovinaTextBox = ukupnaDuzinaNiza * 0.5f;
		// This is always 36.5, that is (48 + 25) / 2. For a width of 300 starting at x 0, the text
		// goes to -36.5 and the icon to 162.5, so with centred pivots the group spans -186.5 to
		// 186.5.
		float razlikaTt = polovinaTextBox - duzinaTextBox * 0.5f;
		
		spinAgainText.GetComponent<RectTransform>().anchoredPosition = new Vector2(spinAgainText.GetComponent<RectTransform>().anchoredPosition.x - razlikaTt, spinAgainText.GetComponent<RectTransform>().anchoredPosition.y);
		videoIcon.GetComponent<RectTransform>().anchoredPosition = new Vector2(spinAgainText.GetComponent<RectTransform>().anchoredPosition.x + duzinaTextBox * 0.5f +  spaziBetween + sirinaVideoIkonice * 0.5f, videoIcon.GetComponent<RectTransform>().anchoredPosition.y);
	}
	
	private float CalculateLengthOfMessage(Text textComponent)
    {
        float totalLength = 0;
 
        Font myFont = textComponent.font;
        CharacterInfo characterInfo = new CharacterInfo();
 
        char[] arr = textComponent.text.ToCharArray();

        foreach (char c in arr)
        {
        	myFont.GetCharacterInfo(c, out characterInfo, textComponent.cachedTextGenerator.fontSizeUsedForBestFit);
            totalLength += characterInfo.advance;
        }
 
        return totalLength;
    }
}
