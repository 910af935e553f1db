/*
 * Slides one brush along a row of 18 fixed local slots. Start fills the slot table and adjusts a
 * few entries according to which kind flag is set. Update eases the object each frame toward the
 * slot for stanjeCetke. PromeniStanje, called from PodesiCetke, stores the new slot and snaps the
 * object straight there only when crossing between the right-parked slot and the left-parked wrap
 * slot, so that jump is never animated across the row.
 */
using UnityEngine;

public class CetkaSenka : MonoBehaviour
{
    /// <summary>
    /// Local positions indexed by state. Only x differs between slots: 0.1578 parks a brush on the
    /// right and -0.2080 parks it on the left.
    /// </summary>
    private Vector3[] pozicije;
    public int stanjeCetke;
    public bool senkaJe;
    public bool rumeniloJe;
    public bool ruzJe;

	// Use this for initialization
	private void Start () {
        // Every state value PromeniStanje can receive must be below 18, or the lookup in Update
        // throws.
        pozicije = new Vector3[18];
        pozicije[0] = new Vector3(-0.0680f, 0.01990001f, 0.0000f);
        pozicije[1] = new Vector3(-0.0116f, 0.01990001f, 0.0000f);
        pozicije[2] = new Vector3(0.0425f, 0.01990001f, 0.0000f);
        pozicije[3] = new Vector3(0.1578f, 0.01990001f, 0.0000f);
        pozicije[4] = new Vector3(0.1578f, 0.01990001f, 0.0000f);
        pozicije[5] = new Vector3(0.1578f, 0.01990001f, 0.0000f);
        pozicije[6] = new Vector3(0.1578f, 0.01990001f, 0.0000f);
        pozicije[7] = new Vector3(0.1578f, 0.01990001f, 0.0000f);        
        pozicije[8] = new Vector3(0.1578f, 0.01990001f, 0.0000f);
        pozicije[9] = new Vector3(0.1578f, 0.01990001f, 0.0000f);
        pozicije[10] = new Vector3(0.1578f, 0.01990001f, 0.0000f);
        pozicije[11] = new Vector3(0.1578f, 0.01990001f, 0.0000f);
        pozicije[12] = new Vector3(0.1578f, 0.01990001f, 0.0000f);
        pozicije[13] = new Vector3(0.1578f, 0.01990001f, 0.0000f);
        pozicije[14] = new Vector3(0.1578f, 0.01990001f, 0.0000f);
        pozicije[15] = new Vector3(0.1578f, 0.01990001f, 0.0000f);
        pozicije[16] = new Vector3(0.1578f, 0.01990001f, 0.0000f);
        pozicije[17] = new Vector3(-0.2080f, 0.01990001f, 0.0000f);
        // Only the first set flag is used. The shadow kind keeps the default table, with slot 17
        // as its left wrap slot.
        if (senkaJe)
        {
        }
        else if (rumeniloJe)
        {
            // For blush, slot 6 becomes the left wrap slot, so the crossing lies between 5 and 6.
            pozicije[6] = new Vector3(-0.2080f, 0.01990001f, 0.0000f);
        }
        else if (ruzJe)
        {
            // For lipstick, the three visible slots are spaced slightly differently and slot 9
            // becomes the wrap slot.
            pozicije[0] = new Vector3(-0.0661f, 0.01990001f, 0.0000f);
            pozicije[1] = new Vector3(-0.0149f, 0.01990001f, 0.0000f);
            pozicije[2] = new Vector3(0.0362f, 0.01990001f, 0.0000f);
            pozicije[9] = new Vector3(-0.2080f, 0.01990001f, 0.0000f);
        }
    }	
    /// <summary>
    /// Example for the shadow kind: a move from 16 to 17 jumps from x 0.1578 to -0.2080 at once
    /// instead of sliding through the visible slots. Any other change only stores the index and
    /// leaves the motion to Update.
    /// </summary>
    public void PromeniStanje(int novo)
    {
        if (senkaJe)
        {
            if (stanjeCetke == 17 && novo == 16)
            {
                transform.localPosition = pozicije[16];
                stanjeCetke = novo;
            }
            else if (stanjeCetke == 16 && novo == 17)
            {
                transform.localPosition = pozicije[17];
                stanjeCetke = novo;
            }
            else
            {
                stanjeCetke = novo;
            }
        }
        else if (rumeniloJe)
        {
            if (stanjeCetke == 6 && novo == 5)
            {
                transform.localPosition = pozicije[5];
                stanjeCetke = novo;
            }
            else if (stanjeCetke == 5 && novo == 6)
            {
                transform.localPosition = pozicije[6];
                stanjeCetke = novo;
            }
            else
            {
                stanjeCetke = novo;
            }
        }
        else if (ruzJe)
        {
            if (stanjeCetke == 9 && novo == 8)
            {
                transform.localPosition = pozicije[8];
                stanjeCetke = novo;
            }
            else if (stanjeCetke == 8 && novo == 9)
            {
                transform.localPosition = pozicije[9];
                stanjeCetke = novo;
            }
            else
            {
                stanjeCetke = novo;
            }
        }
    }

    private void Update()
    {
        // Only x is compared because y and z match in every slot. At 0.4 units per second, a step
        // from -0.0680 to -0.0116 (0.0564) takes about 0.14 s.
        if (Mathf.Abs(transform.localPosition.x - pozicije[stanjeCetke].x) > 0.001f)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, pozicije[stanjeCetke], Time.deltaTime * 0.4f);
        }
    }
}
