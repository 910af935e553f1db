/*
 * Lays out Pages in a grid at start. Index modulo 3 picks one of three columns at x = -xVal, 0 and
 * xVal. Rows step 2.5 down from y 2.5, and xVal narrows for some values of
 * StickersMain.myAspectRatio.
 */
using UnityEngine;

public class StickersAlbumPagesLayout : MonoBehaviour
{
    public Transform[] Pages;


    void Start()
    {
        //po defaultu
        float xVal = 2f;

        // Any other aspect ratio keeps the default of 2.
        if (StickersMain.myAspectRatio == StickersMain.AspecRatio._18_9)
        {
            xVal = 1.79f;
        }
        else if (StickersMain.myAspectRatio == StickersMain.AspecRatio._9_15)
        {
            xVal = 1.89f;
        }
        else if (StickersMain.myAspectRatio == StickersMain.AspecRatio._10_16)
        {
            xVal = 1.94f;
        }
        else if (StickersMain.myAspectRatio == StickersMain.AspecRatio._10_15)
        {
            xVal = 2f;
        }
        else if (StickersMain.myAspectRatio == StickersMain.AspecRatio._3_4)
        {
            //3 : 4    1.3335
            xVal = 2f;
        }



        float xPoz = 0;
        float yPoz = 2.5f;

        for (int i = 0; i < Pages.Length; i++)
        {
            // Example: index 4 gives column 4 % 3 = 1 and row y 0, so (0, 0); every index from 9
            // on gets y -5.
            if (i % 3 == 0)
            {
                xPoz = -xVal;
            }
            else if (i % 3 == 1)
            {
                xPoz = 0;
            }
            else
            {
                xPoz = xVal;
            }

            if (i < 3)
            {
                yPoz = 2.5f;
            }
            else if (i < 6)
            {
                yPoz = 0;
            }
            else if (i < 9)
            {
                yPoz = -2.5f;
            }
            else
            {
                yPoz = -5f;
            }

            Pages[i].transform.localPosition = new Vector3(xPoz, yPoz, Pages[i].transform.localPosition.z);
        }
    }
}
