using UnityEngine;
using Xunit;

public class DragListTests : GameTest
{
    // Presses an entry, holds the pointer dy higher for 1.5 s, releases and lets the list settle; gives the height while held.
    static float Drag(Camera cam, Transform entry, float dy)
    {
        Vector3 p = entry.position;
        Input.PressMouse(cam.WorldToScreenPoint(p));
        Engine.Frame();
        Input.mousePosition = cam.WorldToScreenPoint(p + Vector3.up * dy);
        Engine.Run(1.5f);
        float held = entry.parent.localPosition.y;
        Input.ReleaseMouse(Input.mousePosition);
        Engine.Frame();
        Engine.Run(3f);
        return held;
    }

    [Fact]
    public void DragListFollowsThePointerSnapsOnwardAndBouncesBackFromBothEnds()
    {
        Camera cam = MakeCamera();
        GameObject list = Make("List", null, false), entries = Make("Entries", list.transform);
        for (int i = 0; i < 3; i++) MakeButton("Entry" + i, new Vector3(-4f + 4f * i, 0f, 0f), entries.transform);
        Build(() => Add<Slajder_I_Kliker_Gore_Dole_Shop>(list, s => { s.objekat_koji_se_pomera = entries.transform; s.parent_od_dugmica = entries.transform; s.pozadina_za_kliktanje = Make("Bg").transform; s.granica_ = 4.88f; }));
        list.SetActive(true);
        Transform entry = entries.transform.GetChild(0);

        Assert.Equal(1f, Drag(cam, entry, 1f), 2);                 // follows the pointer
        Assert.Equal(2.44f, entries.transform.localPosition.y, 3); // snaps onward to the next step
        Assert.Equal(5.88f, Drag(cam, entry, 5f), 2);              // past the end: held 1 beyond it
        Assert.Equal(4.88f, entries.transform.localPosition.y, 3); // and bounces back to it
        Assert.Equal(-1f, Drag(cam, entry, -7f), 2);
        Assert.Equal(0f, entries.transform.localPosition.y, 3);
    }
}
