/*
 * Drives a tutorial hand on a loop. After a pause it presses, slides from a start point to an end
 * point, and releases. It then snaps back to the start and repeats. A second mode plays a
 * press-and-lift animation in place. SetStartAndEndPosition has to run before ActivateHand, or
 * both points stay at the origin. The mode that moves the hand, the standing-hand loop and Update
 * share the activeHand flag.
 */
using UnityEngine;
using System.Collections;

public class StickersTutorial : MonoBehaviour {

    public Transform StickersTutHandMoving;

    private bool activeHand;
    private bool mainActiveHand;
    private Vector3 startPosition = new Vector3(0f, 0f, 0f);
    private Vector3 endPosition = new Vector3(0f, 0f, 0f);
    private float movingSpeed = 5f;

    /// <summary>
    /// The shift is applied to both points, and z is taken from the hand's position at the time of
    /// this call. Speed is set to the unshifted distance, so MoveTowards covers the path in about
    /// one second at any length. For example, points 3 units apart give a speed of 3 per second.
    /// </summary>
    public void SetStartAndEndPosition(Vector3 startPos, Vector3 endPos)
    {
        float modifierX = -0.385f;
        float modifierY = -0.42f;
        startPosition = new Vector3(startPos.x + modifierX, startPos.y+modifierY, StickersTutHandMoving.transform.position.z);
        endPosition = new Vector3(endPos.x + modifierX, endPos.y + modifierY, StickersTutHandMoving.transform.position.z);
        movingSpeed = Vector3.Magnitude(startPos - endPos);
		
    }

    /// <summary>
    /// mainActiveHand lets Update move the hand, but the move starts only when ClickAndHold later
    /// sets activeHand.
    /// </summary>
    public void ActivateHand()
    {
        DeactivateStandingHand();
        StickersTutHandMoving.transform.position = startPosition;
        StickersTutHandMoving.gameObject.SetActive(true);
        StopCoroutine("ClickAndHold");
        StartCoroutine("ClickAndHold");
        mainActiveHand = true;
    }

    public void ActivateStandingHand()
    {
        StickersTutHandMoving.position = startPosition;
        StickersTutHandMoving.gameObject.SetActive(true);
        StopCoroutine("StandingHand");
        StartCoroutine("StandingHand");
    }

    /// <summary>
    /// The loop condition is checked only after each full cycle of about 1.7 s plus the press
    /// length. So setting activeHand ends the loop at the next check, not immediately.
    /// </summary>
    private IEnumerator StandingHand()
    {
        while(!activeHand)
        {
            StickersTutHandMoving.GetComponent<Animator>().SetInteger("param", 1);
            yield return new WaitForSeconds(StickersTutHandMoving.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length + 0.1f);
            StickersTutHandMoving.GetComponent<Animator>().SetInteger("param", 2);
            yield return new WaitForSeconds(1.5f);
            StickersTutHandMoving.GetComponent<Animator>().SetInteger("param", 0);
            yield return new WaitForSeconds(0.1f);
        }
    }

    public void DeactivateStandingHand()
    {
        StopCoroutine("StandingHand");
    }

    /// <summary>
    /// The wait uses the length of whatever state layer 0 is in at this moment, plus 0.1 s. Once
    /// activeHand is true, Update starts moving the hand.
    /// </summary>
    IEnumerator ClickAndHold()
    {
        StickersTutHandMoving.GetComponent<Animator>().SetInteger("param", 1);
        yield return new WaitForSeconds(StickersTutHandMoving.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length + 0.1f);
        StickersTutHandMoving.GetComponent<Animator>().SetInteger("param", 2);
        activeHand = true;
    }

    public void DeactivateHand()
    {
        DeactivateStandingHand();
        StopCoroutine("ClickAndHold");
        StopCoroutine("HoldAndRelease");
        StickersTutHandMoving.gameObject.SetActive(false);
        mainActiveHand = false;
        activeHand = false;
    }

    /// <summary>
    /// This coroutine calls ClickAndHold again, which closes the cycle. DeactivateHand is the only
    /// place in this class that stops all of these coroutines together.
    /// </summary>
    IEnumerator HoldAndRelease()
    {
        StickersTutHandMoving.GetComponent<Animator>().SetInteger("param", 3);
        yield return new WaitForSeconds(.7f);
        StickersTutHandMoving.GetComponent<Animator>().SetInteger("param", 0);
        yield return new WaitForSeconds(.01f);
		StickersTutHandMoving.transform.position = startPosition;
        StopCoroutine("ClickAndHold");
        StartCoroutine("ClickAndHold");
    }

    private void Update()
    {
        if (mainActiveHand && activeHand)
        {

            StickersTutHandMoving.transform.position = Vector3.MoveTowards(StickersTutHandMoving.transform.position, endPosition, movingSpeed * Time.deltaTime);
            // activeHand is cleared here so that Update stops moving the hand and restarts
            // HoldAndRelease only once per arrival.
            if (Vector3.Magnitude(StickersTutHandMoving.transform.position - endPosition) < .1f)
            {
                activeHand = false;
                StopCoroutine("HoldAndRelease");
                StartCoroutine("HoldAndRelease");
            }

        }
    }
	
}
