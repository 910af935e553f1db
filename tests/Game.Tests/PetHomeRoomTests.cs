/*
 * Builds the main-game and tutorial room switchers over freshly made room objects and checks, in
 * one test, which rooms are active after switching and after everything is turned off. Rooms()
 * makes the objects and Shown() reads each one's activeSelf in order, so the assertions compare
 * whole arrays.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The room switchers of the main game and of the tutorial show exactly the chosen room.
public class PetHomeRoomTests : GameTest
{
    static GameObject[] Rooms(string prefix, int count)
    {
        // Each room is named with the prefix plus its index (count 4 with "soba3D" gives soba3D0
        // to soba3D3), so the array index is the room number.
        return Enumerable.Range(0, count).Select(i => Make(prefix + i)).ToArray();
    }
    static bool[] Shown(GameObject[] rooms) { return rooms.Select(r => r.activeSelf).ToArray(); }

    [Fact]
    public void RoomSwitchersShowExactlyTheChosenRoom()
    {
        GameObject sve3D = Make("sve3D"), sveTut = Make("sve3DTut");
        var main3D = Add<KontrolaEkrana3D>(Make("Ekrani3D"), k => { k.sobe3D = Rooms("soba3D", 4); k.sve3D = sve3D; });
        var mainHUD = Add<KontrolaEkranaHUD>(Make("EkraniHUD"), k => k.sobe2D = Rooms("soba2D", 4));
        var tut3D = Add<KontrolaEkrana3DTut>(Make("Ekrani3DTut"), k => { k.sobe3D = Rooms("tut3D", 5); k.sve3D = sveTut; });
        var tutHUD = Add<KontrolaEkranaHUDTut>(Make("EkraniHUDTut"), k => k.sobe2D = Rooms("tut2D", 5));

        main3D.PromeniSobu(2);
        mainHUD.PromeniSobu(2);
        Assert.Equal(new[] { false, false, true, false }, Shown(main3D.sobe3D));
        Assert.Equal(new[] { false, false, true, false }, Shown(mainHUD.sobe2D));
        Assert.True(sve3D.activeSelf);
        // Rooms 4 to 7 show the same rooms alone, without the shared 3D objects.
        main3D.PromeniSobu(5);
        // 5 − 4 = 1, so index 1 is shown, and sve3D, left active by PromeniSobu(2), is now off.
        Assert.Equal(new[] { false, true, false, false }, Shown(main3D.sobe3D));
        Assert.False(sve3D.activeSelf);
        main3D.UgasiSve();
        mainHUD.UgasiSve();
        Assert.DoesNotContain(true, Shown(main3D.sobe3D).Concat(Shown(mainHUD.sobe2D)));

        // The tutorial switchers hold five rooms, so 4 is their last valid index.
        tut3D.PromeniSobu(4);
        tutHUD.PromeniSobu(4);
        Assert.Equal(new[] { false, false, false, false, true }, Shown(tut3D.sobe3D));
        Assert.Equal(new[] { false, false, false, false, true }, Shown(tutHUD.sobe2D));
        tut3D.UgasiSve();
        // UgasiSve must turn off both the shared object and the room shown by PromeniSobu(4).
        Assert.False(sveTut.activeSelf || tut3D.sobe3D[4].activeSelf);
    }
}
