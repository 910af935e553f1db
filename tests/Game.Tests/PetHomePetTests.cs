using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The pet itself: model placement, talking to it, hint hands and colliders that follow its pose.
public class PetHomePetTests : GameTest
{
    [Fact]
    public void ModelIsPlacedPerRoomAndSizeLevel()
    {
        Transform pos = null, scale = null, rot = null;
        PodesavanjeModela model = null;
        Slider slider = null;
        Build(() =>
        {
            pos = Make("Pozicija").transform;
            rot = Make("Rotacija").transform;
            scale = Make("Velicina").transform;
            slider = Make("Slider").AddComponent<Slider>();
            slider.minValue = 1;
            slider.maxValue = 6;
            model = Add<PodesavanjeModela>(Make("Model"), m => { m.pozicijaModela = pos; m.rotacijaModela = rot; m.velicinaModela = scale; m.velModela = 3; m.slider = slider; });
        });
        Engine.Frame();
        Assert.Equal(3, PlayerPrefs.GetInt("velicinaModela"));
        model.PodesiModelKuhinja();
        Assert.Equal(Konstante.pozModelaKuh3, pos.localPosition);
        Assert.Equal(Konstante.velModelaKuh3, scale.localScale);
        model.PodesiModelKupatilo();
        Assert.Equal(Konstante.pozModelaKup3, pos.localPosition);
        Assert.Equal(Konstante.rotModelaKup3.y, rot.eulerAngles.y, 3);

        // The tuning slider sets the size level and re-places the model in the room it is in.
        slider.value = 5;
        model.SliderPromenjen();
        Engine.Frame();
        Assert.Equal(5, PlayerPrefs.GetInt("velicinaModela"));
        Assert.Equal(Konstante.velModelaKup5, scale.localScale);
        Assert.Equal(Konstante.pozModelaKup5, pos.localPosition);
    }
}
