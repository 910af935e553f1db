/*
 * Copies each sticker's sprite from its PositionToPlace renderer into the sticker data and into
 * the matching entry of three holder transforms.
 */
using UnityEngine;

public class SrediSprajtoveStikera : MonoBehaviour {

	public StickersMain stikeri;

	public Transform GotInABagStickersHolder;

	public Transform TradedForListStickersHolder;

	public Transform MainStickersHolder;

	/// <summary>
	/// Child i of each holder is paired with StickersList[i], so every holder needs at least Count
	/// children in the same order. The main holder's sprite sits one level deeper than the other
	/// two.
	/// </summary>
	public void Sredi(){
	
		for(int i=0; i<stikeri.StickersList.Count; i++){
		
			stikeri.StickersList[i].stickerImage = stikeri.StickersList[i].PositionToPlace.GetComponent<SpriteRenderer>().sprite;
			GotInABagStickersHolder.GetChild(i).GetChild(0).GetComponent<SpriteRenderer>().sprite = stikeri.StickersList[i].PositionToPlace.GetComponent<SpriteRenderer>().sprite;
			TradedForListStickersHolder.GetChild(i).GetChild(0).GetComponent<SpriteRenderer>().sprite = stikeri.StickersList[i].PositionToPlace.GetComponent<SpriteRenderer>().sprite;
			MainStickersHolder.GetChild(i).GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sprite = stikeri.StickersList[i].PositionToPlace.GetComponent<SpriteRenderer>().sprite;

		}
	
	}
}
