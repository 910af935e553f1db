/*
 * On enable, sets the Animator's BrojAnimacije to 0 for Klik and 1 for ManikirStickerDrag; other
 * pointer kinds leave it unchanged. Needs an Animator on this object.
 */
using UnityEngine;

public class RukaTutorijal : MonoBehaviour 
{
	public VrstaPokazivaca tipPokazivanja;

	void OnEnable()
	{
		switch(tipPokazivanja)
		{ 
			case VrstaPokazivaca.Klik:
				this.GetComponent<Animator>().SetInteger("BrojAnimacije", 0);
			break;
				
			case VrstaPokazivaca.SvajpNaGore:
			break;
				
			case VrstaPokazivaca.ManikirPolish:
			break;
				
			case VrstaPokazivaca.ManikirStickerDrag:
				this.GetComponent<Animator>().SetInteger("BrojAnimacije", 1);
			break;
				
			case VrstaPokazivaca.ManikirRingDrag:
			break;
		}
	}


}
