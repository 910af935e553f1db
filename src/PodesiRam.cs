/*
 * Fits a frame to the screen shape once, at start. The centre piece is stretched along x, and the
 * two side pieces are moved to mirrored x positions, using values chosen by the screen's
 * height-to-width ratio. Both side pieces take their y and z from the left piece.
 */
using UnityEngine;

public class PodesiRam : MonoBehaviour {

	public Transform levaStranaRam;
	public Transform desnaStranaRam;

	public Transform sredinaRam;

	float odnos;

	// Use this for initialization
	void Start () {

		// Branches are tested from the largest threshold down, so the first one exceeded wins. For
		// example, 1080×1920 gives 1.78 and takes the first branch, 640×960 gives 1.5 and takes
		// the fourth, and 768×1024 gives 1.33 and falls to the last. Landscape ratios below 1 also
		// end up in the last branch.
		odnos = (float)Screen.height / (float)Screen.width;

		if (odnos > 1.7f) //skora sve od g6 edge naovamo
		{
			sredinaRam.localScale = new Vector3 (1.16713f, sredinaRam.localScale.y, sredinaRam.localScale.z);
			levaStranaRam.localPosition = new Vector3 (-1.298461f, levaStranaRam.localPosition.y, levaStranaRam.localPosition.z);
			desnaStranaRam.localPosition = new Vector3 (1.298461f, levaStranaRam.localPosition.y, levaStranaRam.localPosition.z);
		} else if (odnos > 1.61f) //Samsung 320 x 480
		{
			sredinaRam.localScale = new Vector3 (1.383f, sredinaRam.localScale.y, sredinaRam.localScale.z);
			levaStranaRam.localPosition = new Vector3 (-1.4274f, levaStranaRam.localPosition.y, levaStranaRam.localPosition.z);
			desnaStranaRam.localPosition = new Vector3 (1.4274f, levaStranaRam.localPosition.y, levaStranaRam.localPosition.z);
		} else if (odnos > 1.59f) //Samsung 600x960 //Samsung 1920 x 3200
		{
			sredinaRam.localScale = new Vector3 (1.4976f, sredinaRam.localScale.y, sredinaRam.localScale.z);
			levaStranaRam.localPosition = new Vector3 (-1.496f, levaStranaRam.localPosition.y, levaStranaRam.localPosition.z);
			desnaStranaRam.localPosition = new Vector3 (1.496f, levaStranaRam.localPosition.y, levaStranaRam.localPosition.z);
		} else if (odnos > 1.49f) //iPhone 4S 640 x 960
		{
			sredinaRam.localScale = new Vector3 (1.694f, sredinaRam.localScale.y, sredinaRam.localScale.z);
			levaStranaRam.localPosition = new Vector3 (-1.6136f, levaStranaRam.localPosition.y, levaStranaRam.localPosition.z);
			desnaStranaRam.localPosition = new Vector3 (1.6136f, levaStranaRam.localPosition.y, levaStranaRam.localPosition.z);

		} else //odnos == 1.333
		{
			sredinaRam.localScale = new Vector3 (2.09f, sredinaRam.localScale.y, sredinaRam.localScale.z);
			levaStranaRam.localPosition = new Vector3 (-1.849587f, levaStranaRam.localPosition.y, levaStranaRam.localPosition.z);
			desnaStranaRam.localPosition = new Vector3 (1.849587f, levaStranaRam.localPosition.y, levaStranaRam.localPosition.z);
		}
	}
}
