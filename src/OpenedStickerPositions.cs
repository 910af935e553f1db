/*
 * Shows an opened sticker's card by turning on the one rarity frame object that matches the
 * sticker type, showing or hiding the new badge, and writing the sticker's name.
 */
using UnityEngine;

public class OpenedStickerPositions : MonoBehaviour {

	public GameObject ordinaryItem;

	public GameObject rareItem;

	public GameObject epicItem;

	public GameObject newBadge;

	public TextMesh itemName;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// If type matches none of the three checked values, the frames keep their current active
	/// state, but the badge and name are still updated.
	/// </summary>
	public void SetPosition(StickersMain.StickerType type, string name, bool isNew){

		if (type == StickersMain.StickerType.Ordinary) {

			ordinaryItem.SetActive (true);

			rareItem.SetActive (false);

			epicItem.SetActive (false);

		} else if (type == StickersMain.StickerType.Rare) {

			ordinaryItem.SetActive (false);

			rareItem.SetActive (true);

			epicItem.SetActive (false);

		} else if (type == StickersMain.StickerType.Epic) {

			ordinaryItem.SetActive (false);

			rareItem.SetActive (false);

			epicItem.SetActive (true);

		}


		newBadge.SetActive (isNew);

		itemName.text = name;
	}
}
