/*
 * Lays out the active children of this object in a three-column grid whenever the object is
 * enabled. Children are filled left to right and then row by row downward, and inactive children
 * are skipped without taking a slot.
 */
using UnityEngine;

public class StickersTradedDuplicatesLayout : MonoBehaviour {

	void OnEnable () {
		Arrange ();

	}

	public void Arrange () {
        float xDist = 2f;
        if (StickersMain.myAspectRatio == StickersMain.AspecRatio._3_5)
            xDist = 1.675f;
        else if (StickersMain.myAspectRatio == StickersMain.AspecRatio._9_15)
            xDist = 1.675f;
        else if (StickersMain.myAspectRatio == StickersMain.AspecRatio._10_16)
            xDist = 1.675f;
        else if (StickersMain.myAspectRatio == StickersMain.AspecRatio._10_15)
            xDist = 1.675f;
        else if (StickersMain.myAspectRatio == StickersMain.AspecRatio._3_4)
            xDist = 1.675f;

        // Both the column offset and the row offset are reset for every child, so each position
        // depends only on myIndex. For example, with xDist = 2 the fifth active child (myIndex 4)
        // is in column 1 and row 1, which gives x = 0.325 and y = 1.8.
        float xPos = -1.675f;
		float yPos = 3.3f;
		float yDist = 1.5f;
		int myIndex = 0;
		
		for (int i=0; i<transform.childCount; i++){
			if (transform.GetChild(i).gameObject.activeInHierarchy){
				xPos = -1.675f;
				yPos = 3.3f;
				if (myIndex % 3 == 0){
				}
				else if (myIndex % 3 == 1){
					xPos += 1 * xDist;
				}
				else if (myIndex % 3 == 2){
					xPos += 2 * xDist;
				}
				
				// Integer division gives the row number: indices 0–2 fall in row 0 and 3–5 in row
				// 1.
				yPos -= (myIndex / 3) * yDist;
				transform.GetChild(i).localPosition = new Vector3(xPos,yPos,0);
				
				myIndex++;
			}
		}
	}
}
