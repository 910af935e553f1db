/*
 * Builds an inactive frog tile whose body holds twelve sprite parts and an Animation, then
 * activates it and checks StanjeElementa: the active flag, the idle start after a delay, the
 * colour state and the colouring of the parts.
 */
using UnityEngine;
using Xunit;

// The Color Switch frog tile: idle animation, colour state, colours of its parts.
public class RewardsFrogTileTests : GameTest
{
    [Fact]
    public void FrogTileKeepsItsColourStateAndPlaysItsIdleAfterARandomDelay()
    {
        // Created inactive so the component and its parts are in place before activation.
        GameObject tile = Make("Zaba", null, false);
        GameObject frog = Make("Telo", tile.transform);
        Animation anim = frog.AddComponent<Animation>();
        for (int i = 0; i < 12; i++) Make("Deo" + i, frog.transform).AddComponent<SpriteRenderer>();
        StanjeElementa stanje = tile.AddComponent<StanjeElementa>();
        tile.SetActive(true);
        Assert.True(stanje.VratiDaLiJeAktivan());
        Assert.False(anim.IsPlaying("ZabaIdle"));
        // 0.45 seconds of run time must cover the random idle delay.
        Engine.Run(0.45f);
        Assert.True(anim.IsPlaying("ZabaIdle"));

        stanje.PodesiStanje("plavo");
        Assert.True(stanje.VratiAktivnoStanjeElementa());
        // Switching to crveno clears the active colour state and sets crvenoStanje.
        stanje.PodesiStanje("crveno");
        Assert.False(stanje.VratiAktivnoStanjeElementa());
        Assert.True(stanje.crvenoStanje);

        Color32 body = new Color32(10, 20, 30, 255), spots = new Color32(200, 0, 0, 255);
        // Part 3 takes the spots colour at once, while part 0 reaches the body colour only after
        // another 0.25 seconds.
        stanje.PodesiBojuElemnta(body, spots);
        Assert.Equal((Color)spots, frog.transform.GetChild(3).GetComponent<SpriteRenderer>().color);
        Assert.NotEqual((Color)body, frog.transform.GetChild(0).GetComponent<SpriteRenderer>().color);
        Engine.Run(0.25f);
        Assert.Equal((Color)body, frog.transform.GetChild(0).GetComponent<SpriteRenderer>().color);

        // Deactivating the tile clears its active flag.
        tile.SetActive(false);
        Assert.False(stanje.VratiDaLiJeAktivan());
    }
}
