/*
 * Places a character model by copying preset positions, scales and rotations from static Vector3
 * fields on Konstante onto three transforms. The preset is picked by a room or scene code and a
 * size level from 1 to 6. The size level lives in the field velModela and is persisted under the
 * PlayerPrefs key "velicinaModela", which every preset method reads back. A slider writes
 * velModela, Update notices the change, saves it and reapplies the preset for the room stored in
 * kojaSoba. The five room setters record that room. Debug keys L, P and O log the current
 * transform values as C# field declarations, so a hand-tuned pose can be pasted back into
 * Konstante.
 */
using UnityEngine;
using UnityEngine.UI;

public class PodesavanjeModela : MonoBehaviour
{
    /// <summary>
    /// Position is written as localPosition on pozicijaModela and scale as localScale on
    /// velicinaModela. Rotation is written through eulerAngles on rotacijaModela, which is world
    /// space, so a rotated parent does not change the final orientation. The three references may
    /// point at the same or at different objects.
    /// </summary>
    public Transform pozicijaModela, rotacijaModela, velicinaModela;
    /// <summary>
    /// Room code: 0 living room, 1 kitchen, 2 bathroom, 3 bedroom, 4 level-up scene. It defaults to
    /// 0 and changes only in PodesiModel, PodesiModelKuhinja, PodesiModelKupatilo,
    /// PodesiModelSpavaca and PodesiModelZaLevelUp. Both the slider path and the L-key log branch
    /// on it.
    /// </summary>
    private int kojaSoba;

    /// <summary>
    /// Range only limits editing in the inspector; the slider can assign any whole number. Every
    /// preset lookup matches only 1 to 6, and any other level leaves the transform unchanged.
    /// </summary>
    [Range(1,6)]
    public int velModela = 1;

    /// <summary>
    /// Last level seen by Update, starting at 1 like velModela's default. If the inspector sets
    /// velModela to, say, 3, the first Update sees 3 != 1 and saves and reapplies once.
    /// </summary>
    private int prethodnaVelicina = 1;

    //lerpovanje velicine modela
    private Vector3 pocSkala, finalnaSkala;
    /// <summary>
    /// True while Update is easing velicinaModela toward finalnaSkala; Update clears it once x is
    /// within 0.001.
    /// </summary>
    private bool podesiVelicinu;

    /// <summary>
    /// Optional; Start and SliderPromenjen both check for null, so the component works without a
    /// slider.
    /// </summary>
    public Slider slider;
    
    //za promenu nivoa stomaka
    public Transform teloSaBlendshapeom, DressUp;
    
    //-------------------------Izlogujto---------------------------------
    public void IzlogujExterno()
    {
        // Picks the log prefix from kojaSoba so the printed names match the fields read for that
        // room; a code with no branch here, such as 4, logs nothing.
        if (kojaSoba == 0) //DNEVNA SOBA
        {
            IzlogujExternoDnevna();
        }
        else if (kojaSoba == 1) //KUHINJA
        {
            IzlogujExternoKuhinja();
        }
        else if (kojaSoba == 2) //KUPATILO
        {
            IzlogujExternoKupatilo();
        }
        else if (kojaSoba == 3) //SPAVACA
        {
            IzlogujExternoSpavaca();
        }
        else if (kojaSoba == 5)
        {
            IzlogujExternoZaTushiranje();
        }
    }

    private void IzlogujExternoDnevna()
    {
        // Prints three declarations suffixed with the current level. For example, level 3 gives
        // pozModela3, velModela3 and rotModela3, the names PodesiPozicijuModela,
        // PodesiVelicinuModela and PodesiRotacijuModela read for room 0. Rotation is read from
        // eulerAngles, the same world-space property those setters write.
        Debug.LogError("public static Vector3 pozModela" + velModela + " = new Vector3(" + pozicijaModela.localPosition.x + "f," + pozicijaModela.localPosition.y + "f," + pozicijaModela.localPosition.z + "f);\npublic static Vector3 velModela" + velModela + " = new Vector3(" + velicinaModela.localScale.x + "f," + velicinaModela.localScale.y + "f," + velicinaModela.localScale.z + "f);\npublic static Vector3 rotModela" + velModela + " = new Vector3(" + rotacijaModela.eulerAngles.x + "f," + rotacijaModela.eulerAngles.y + "f," + rotacijaModela.eulerAngles.z + "f);");
    }

    private void IzlogujExternoKuhinja()
    {
        // Same format with the Kuh infix, matching the kitchen fields read when the room code is
        // 1.
        Debug.LogError("public static Vector3 pozModelaKuh" + velModela + " = new Vector3(" + pozicijaModela.localPosition.x + "f," + pozicijaModela.localPosition.y + "f," + pozicijaModela.localPosition.z + "f);\npublic static Vector3 velModelaKuh" + velModela + " = new Vector3(" + velicinaModela.localScale.x + "f," + velicinaModela.localScale.y + "f," + velicinaModela.localScale.z + "f);\npublic static Vector3 rotModelaKuh" + velModela + " = new Vector3(" + rotacijaModela.eulerAngles.x + "f," + rotacijaModela.eulerAngles.y + "f," + rotacijaModela.eulerAngles.z + "f);");
    }

    private void IzlogujExternoKupatilo()
    {
        // Same format with the Kup infix, matching the bathroom fields for room code 2.
        Debug.LogError("public static Vector3 pozModelaKup" + velModela + " = new Vector3(" + pozicijaModela.localPosition.x + "f," + pozicijaModela.localPosition.y + "f," + pozicijaModela.localPosition.z + "f);\npublic static Vector3 velModelaKup" + velModela + " = new Vector3(" + velicinaModela.localScale.x + "f," + velicinaModela.localScale.y + "f," + velicinaModela.localScale.z + "f);\npublic static Vector3 rotModelaKup" + velModela + " = new Vector3(" + rotacijaModela.eulerAngles.x + "f," + rotacijaModela.eulerAngles.y + "f," + rotacijaModela.eulerAngles.z + "f);");
    }

    private void IzlogujExternoSpavaca()
    {
        // Same format with the Spav infix, matching the bedroom fields for room code 3.
        Debug.LogError("public static Vector3 pozModelaSpav" + velModela + " = new Vector3(" + pozicijaModela.localPosition.x + "f," + pozicijaModela.localPosition.y + "f," + pozicijaModela.localPosition.z + "f);\npublic static Vector3 velModelaSpav" + velModela + " = new Vector3(" + velicinaModela.localScale.x + "f," + velicinaModela.localScale.y + "f," + velicinaModela.localScale.z + "f);\npublic static Vector3 rotModelaSpav" + velModela + " = new Vector3(" + rotacijaModela.eulerAngles.x + "f," + rotacijaModela.eulerAngles.y + "f," + rotacijaModela.eulerAngles.z + "f);");
    }

    private void IzlogujExternoZaTushiranje()
    {
        // Same format with the Tusiranje infix, matching the fields PodesiModelTusiranje reads.
        Debug.LogError("public static Vector3 pozModelaTusiranje" + velModela + " = new Vector3(" + pozicijaModela.localPosition.x + "f," + pozicijaModela.localPosition.y + "f," + pozicijaModela.localPosition.z + "f);\npublic static Vector3 velModelaTusiranje" + velModela + " = new Vector3(" + velicinaModela.localScale.x + "f," + velicinaModela.localScale.y + "f," + velicinaModela.localScale.z + "f);\npublic static Vector3 rotModelaTusiranje" + velModela + " = new Vector3(" + rotacijaModela.eulerAngles.x + "f," + rotacijaModela.eulerAngles.y + "f," + rotacijaModela.eulerAngles.z + "f);");
    }

    /// <summary>
    /// Reached only from the P key, whatever kojaSoba holds. The names match the fields
    /// PodesiModelPisanje reads.
    /// </summary>
    private void IzlogujExternoZaPisanje()
    {
        Debug.LogError("public static Vector3 pozModelaPisanje" + velModela + " = new Vector3(" + pozicijaModela.localPosition.x + "f," + pozicijaModela.localPosition.y + "f," + pozicijaModela.localPosition.z + "f);\npublic static Vector3 velModelaPisanje" + velModela + " = new Vector3(" + velicinaModela.localScale.x + "f," + velicinaModela.localScale.y + "f," + velicinaModela.localScale.z + "f);\npublic static Vector3 rotModelaPisanje" + velModela + " = new Vector3(" + rotacijaModela.eulerAngles.x + "f," + rotacijaModela.eulerAngles.y + "f," + rotacijaModela.eulerAngles.z + "f);");
    }

    /// <summary>
    /// Reached only from the O key, whatever kojaSoba holds. The names match the fields
    /// PodesiModelSranje reads.
    /// </summary>
    private void IzlogujExternoZaSranje()
    {
        Debug.LogError("public static Vector3 pozModelaSranje" + velModela + " = new Vector3(" + pozicijaModela.localPosition.x + "f," + pozicijaModela.localPosition.y + "f," + pozicijaModela.localPosition.z + "f);\npublic static Vector3 velModelaSranje" + velModela + " = new Vector3(" + velicinaModela.localScale.x + "f," + velicinaModela.localScale.y + "f," + velicinaModela.localScale.z + "f);\npublic static Vector3 rotModelaSranje" + velModela + " = new Vector3(" + rotacijaModela.eulerAngles.x + "f," + rotacijaModela.eulerAngles.y + "f," + rotacijaModela.eulerAngles.z + "f);");
    }

    //-------------------------------------------------------------------

    private void Awake()
    {
        // Saves the inspector's velModela before anything reads PlayerPrefs. Unity runs every
        // Awake in a loaded scene before any Start, so preset calls made from other scripts' Start
        // see this level and not one saved by an earlier session.
        PodesiVelicinu();
    }

    private void Start()
    {
        // Syncs the slider to the starting level. If the slider's change event calls
        // SliderPromenjen, it writes back the same value and Update sees no change.
        if(slider != null)
            slider.value = velModela;
    }

    /// <summary>
    /// Starts an animated resize using kitchen presets only, whatever kojaSoba is. Position jumps
    /// at once to the kitchen preset for the saved level, and scale eases in Update. If the saved
    /// level is outside 1 to 6, finalnaSkala keeps its previous value, which is Vector3.zero until
    /// a first successful call, and position is left unchanged.
    /// </summary>
    public void LerpujVelicinuModela(int pocetna)
    {
        int brPocetne = pocetna;
        // The target level is taken from PlayerPrefs, not velModela, so it follows whatever was
        // last saved by Awake or the slider path.
        int kojaJeBoldJeste = PlayerPrefs.GetInt("velicinaModela", 1);

        if (brPocetne == 1)
            pocSkala = Konstante.velModelaKuh1;
        else if (brPocetne == 2)
            pocSkala = Konstante.velModelaKuh2;
        else if (brPocetne == 3)
            pocSkala = Konstante.velModelaKuh3;
        else if (brPocetne == 4)
            pocSkala = Konstante.velModelaKuh4;
        else if (brPocetne == 5)
            pocSkala = Konstante.velModelaKuh5;
        else if (brPocetne == 6)
            pocSkala = Konstante.velModelaKuh6;

        if (kojaJeBoldJeste == 1)
        {
            finalnaSkala = Konstante.velModelaKuh1;
            pozicijaModela.localPosition = Konstante.pozModelaKuh1;
        }
        else if (kojaJeBoldJeste == 2)
        {
            finalnaSkala = Konstante.velModelaKuh2;
            pozicijaModela.localPosition = Konstante.pozModelaKuh2;
        }
        else if (kojaJeBoldJeste == 3)
        {
            finalnaSkala = Konstante.velModelaKuh3;
            pozicijaModela.localPosition = Konstante.pozModelaKuh3;
        }
        else if (kojaJeBoldJeste == 4)
        {
            finalnaSkala = Konstante.velModelaKuh4;
            pozicijaModela.localPosition = Konstante.pozModelaKuh4;
        }
        else if (kojaJeBoldJeste == 5)
        {
            finalnaSkala = Konstante.velModelaKuh5;
            pozicijaModela.localPosition = Konstante.pozModelaKuh5;
        }
        else if (kojaJeBoldJeste == 6)
        {
            finalnaSkala = Konstante.velModelaKuh6;
            pozicijaModela.localPosition = Konstante.pozModelaKuh6;
        }

        // Setting the flag last means Update starts easing on the next frame with the target
        // already chosen.
        podesiVelicinu = true;
    }

    private void Update()
    {
        if (podesiVelicinu)
        {
            // Only x is compared, so the presets are assumed to scale uniformly. Each frame closes
            // a deltaTime*10 share of the gap. At 60 fps that is about 1/6, so a 0.5 gap needs
            // about 35 frames to drop under 0.001. The scale is not snapped to the target
            // afterwards.
            if (Mathf.Abs(velicinaModela.localScale.x - finalnaSkala.x) > 0.001f)
            {
                velicinaModela.localScale = Vector3.Lerp(velicinaModela.localScale, finalnaSkala, Time.deltaTime * 10);
            }
            else
            {
                podesiVelicinu = false;
            }
        }

        // Debug keys: L logs for the current room, P for the writing pose, O for the Sranje pose.
        // They fire on key release.
        if(Input.GetKeyUp(KeyCode.L))
        {
            IzlogujExterno();
        }
        if(Input.GetKeyUp(KeyCode.P))
        {
            IzlogujExternoZaPisanje();
        }
        if (Input.GetKeyUp(KeyCode.O))
        {
            IzlogujExternoZaSranje();
        }

        //KOD ZA SLIDER
        if (velModela != prethodnaVelicina)
        {
            prethodnaVelicina = velModela;
            // Must save before PodesiModelRucno, because the room setters read the level back from
            // PlayerPrefs; in the reverse order they would apply the old level.
            PodesiVelicinu();
            PodesiModelRucno();
            PodesiVelicinuStomaka();
        }
    }

    public void SliderPromenjen()
    {
        if (slider != null)
        {
            // The cast truncates, so 3.7 becomes 3; a slider limited to whole numbers from 1 to 6
            // yields exact levels. The pose updates on the next Update, not here.
            velModela = (int)slider.value;
        }
    }

    private void PodesiVelicinu()
    {
        // Every preset method reads this key with a default of 1, so any caller that reads it
        // before the first save gets level 1.
        PlayerPrefs.SetInt("velicinaModela", velModela);
    }

    private void PodesiModelRucno()
    {
        // Reapplies the pose for the last room chosen by one of the five room setters. Dress-up,
        // tooth-brushing, writing, shower and the other scene setters leave kojaSoba as it was, so
        // a size change after them snaps the model to that earlier room's preset.
        if (kojaSoba == 0) // 0 je da je u dnevnoj sobi
        {
            PodesiModel();
        }
        else if (kojaSoba == 1) // da je u kuhinji
        {
            PodesiModelKuhinja();
        }
        else if (kojaSoba == 2) // da je u kupatilu
        {
            PodesiModelKupatilo();
        }
        else if (kojaSoba == 3) // da je u spavacoj sobi
        {
            PodesiModelSpavaca();
        }
        else if (kojaSoba == 4)// za level up scenu
        {
            PodesiModelZaLevelUp();
        }
    }

    public void PodesiModelDressUp()
    {
        // Dress-up position is one fixed value for every level, set here directly because
        // PodesiPozicijuModela has no dress-up branch.
        pozicijaModela.localPosition = Konstante.pozModelaDressUp;
        int velB = PlayerPrefs.GetInt("velicinaModela", 1);
        // Code 99 selects a single dress-up scale that ignores the level, while rotation still
        // follows the living-room table for the saved level.
        PodesiVelicinuModela(99, velB);
        PodesiRotacijuModela(0, velB);
    }

    public void PodesiModel()
    {
        // The room code is stored before applying the pose, so later slider changes reapply
        // living-room presets.
        kojaSoba = 0;
        int velB = PlayerPrefs.GetInt("velicinaModela", 1);
        PodesiPozicijuModela(0, velB);
        PodesiVelicinuModela(0, velB);
        PodesiRotacijuModela(0, velB);
    }

    public void PodesiModelKuhinja()
    {
        kojaSoba = 1;
        // Kitchen setter: same pattern as PodesiModel with room code 1 for both kojaSoba and the
        // lookups.
        int velB = PlayerPrefs.GetInt("velicinaModela", 1);
        PodesiPozicijuModela(1, velB);
        PodesiVelicinuModela(1, velB);
        PodesiRotacijuModela(1, velB);
    }

    public void PodesiModelKupatilo()
    {
        // Bathroom setter: room code 2 is stored and used for all three lookups.
        kojaSoba = 2;
        int velB = PlayerPrefs.GetInt("velicinaModela", 1);
        PodesiPozicijuModela(2, velB);
        PodesiVelicinuModela(2, velB);
        PodesiRotacijuModela(2, velB);
    }

    public void PodesiModelSpavaca()
    {
        // Bedroom setter: room code 3 is stored and used for all three lookups.
        kojaSoba = 3;
        int velB = PlayerPrefs.GetInt("velicinaModela", 1);
        PodesiPozicijuModela(3, velB);
        PodesiVelicinuModela(3, velB);
        PodesiRotacijuModela(3, velB);
    }

    public void PodesiModelZaLevelUp()
    {
        // Stores code 4 but applies the living-room tables (code 0), so the level-up pose equals
        // the living-room pose for the same level.
        kojaSoba = 4;
        int velB = PlayerPrefs.GetInt("velicinaModela", 1);
        PodesiPozicijuModela(0, velB);
        PodesiVelicinuModela(0, velB);
        PodesiRotacijuModela(0, velB);
    }

    public void PodesiModelPranjeZuba()
    {
        // Tooth-brushing uses one fixed pose for every size level and leaves kojaSoba unchanged.
        pozicijaModela.localPosition = Konstante.pozModelaPranjeZuba;
        velicinaModela.localScale = Konstante.velModelaPranjeZuba;
        rotacijaModela.eulerAngles = Konstante.rotModelaPranjeZuba;
    }

    /// <summary>
    /// Room codes outside 0 to 3, including 99, and levels outside 1 to 6 leave the position
    /// unchanged.
    /// </summary>
    private void PodesiPozicijuModela(int soba, int vel)
    {
        if (soba == 0) //dnevna soba
        {
            if (vel == 1)
                pozicijaModela.localPosition = Konstante.pozModela1;
            else if (vel == 2)
                pozicijaModela.localPosition = Konstante.pozModela2;
            else if (vel == 3)
                pozicijaModela.localPosition = Konstante.pozModela3;
            else if (vel == 4)
                pozicijaModela.localPosition = Konstante.pozModela4;
            else if (vel == 5)
                pozicijaModela.localPosition = Konstante.pozModela5;
            else if (vel == 6)
                pozicijaModela.localPosition = Konstante.pozModela6;
        }
        else if (soba == 1) //kuhinja
        {
            if (vel == 1)
                pozicijaModela.localPosition = Konstante.pozModelaKuh1;
            else if (vel == 2)
                pozicijaModela.localPosition = Konstante.pozModelaKuh2;
            else if (vel == 3)
                pozicijaModela.localPosition = Konstante.pozModelaKuh3;
            else if (vel == 4)
                pozicijaModela.localPosition = Konstante.pozModelaKuh4;
            else if (vel == 5)
                pozicijaModela.localPosition = Konstante.pozModelaKuh5;
            else if (vel == 6)
                pozicijaModela.localPosition = Konstante.pozModelaKuh6;
        }
        else if (soba == 2) //kupatilo
        {
            if (vel == 1)
                pozicijaModela.localPosition = Konstante.pozModelaKup1;
            else if (vel == 2)
                pozicijaModela.localPosition = Konstante.pozModelaKup2;
            else if (vel == 3)
                pozicijaModela.localPosition = Konstante.pozModelaKup3;
            else if (vel == 4)
                pozicijaModela.localPosition = Konstante.pozModelaKup4;
            else if (vel == 5)
                pozicijaModela.localPosition = Konstante.pozModelaKup5;
            else if (vel == 6)
                pozicijaModela.localPosition = Konstante.pozModelaKup6;
        }
        else if (soba == 3) //spavaca
        {
            if (vel == 1)
                pozicijaModela.localPosition = Konstante.pozModelaSpav1;
            else if (vel == 2)
                pozicijaModela.localPosition = Konstante.pozModelaSpav2;
            else if (vel == 3)
                pozicijaModela.localPosition = Konstante.pozModelaSpav3;
            else if (vel == 4)
                pozicijaModela.localPosition = Konstante.pozModelaSpav4;
            else if (vel == 5)
                pozicijaModela.localPosition = Konstante.pozModelaSpav5;
            else if (vel == 6)
                pozicijaModela.localPosition = Konstante.pozModelaSpav6;
        }
    }

    /// <summary>
    /// Same room and level lookup as PodesiPozicijuModela, plus code 99, which sets the dress-up
    /// scale and ignores vel.
    /// </summary>
    private void PodesiVelicinuModela(int soba, int vel)
    {
        if (soba == 0) //dnevna soba
        {
            if (vel == 1)
                velicinaModela.localScale = Konstante.velModela1;
            else if (vel == 2)
                velicinaModela.localScale = Konstante.velModela2;
            else if (vel == 3)
                velicinaModela.localScale = Konstante.velModela3;
            else if (vel == 4)
                velicinaModela.localScale = Konstante.velModela4;
            else if (vel == 5)
                velicinaModela.localScale = Konstante.velModela5;
            else if (vel == 6)
                velicinaModela.localScale = Konstante.velModela6;
        }
        else if (soba == 1) //kuhinja
        {
            if (vel == 1)
                velicinaModela.localScale = Konstante.velModelaKuh1;
            else if (vel == 2)
                velicinaModela.localScale = Konstante.velModelaKuh2;
            else if (vel == 3)
                velicinaModela.localScale = Konstante.velModelaKuh3;
            else if (vel == 4)
                velicinaModela.localScale = Konstante.velModelaKuh4;
            else if (vel == 5)
                velicinaModela.localScale = Konstante.velModelaKuh5;
            else if (vel == 6)
                velicinaModela.localScale = Konstante.velModelaKuh6;
        }
        else if (soba == 2) //kupatilo
        {
            if (vel == 1)
                velicinaModela.localScale = Konstante.velModelaKup1;
            else if (vel == 2)
                velicinaModela.localScale = Konstante.velModelaKup2;
            else if (vel == 3)
                velicinaModela.localScale = Konstante.velModelaKup3;
            else if (vel == 4)
                velicinaModela.localScale = Konstante.velModelaKup4;
            else if (vel == 5)
                velicinaModela.localScale = Konstante.velModelaKup5;
            else if (vel == 6)
                velicinaModela.localScale = Konstante.velModelaKup6;
        }
        else if (soba == 3) //spavaca
        {
            if (vel == 1)
                velicinaModela.localScale = Konstante.velModelaSpav1;
            else if (vel == 2)
                velicinaModela.localScale = Konstante.velModelaSpav2;
            else if (vel == 3)
                velicinaModela.localScale = Konstante.velModelaSpav3;
            else if (vel == 4)
                velicinaModela.localScale = Konstante.velModelaSpav4;
            else if (vel == 5)
                velicinaModela.localScale = Konstante.velModelaSpav5;
            else if (vel == 6)
                velicinaModela.localScale = Konstante.velModelaSpav6;
        }
        else if (soba == 99) //dress up
        {
            velicinaModela.localScale = Konstante.velModelaDressUp;
        }
    }

    /// <summary>
    /// Same lookup for rotation. Code 99 has no branch here, so PodesiModelDressUp passes 0 to get
    /// a level-based rotation.
    /// </summary>
    private void PodesiRotacijuModela(int soba, int vel)
    {
        if (soba == 0) //dnevna soba
        {
            if (vel == 1)
                rotacijaModela.eulerAngles = Konstante.rotModela1;
            else if (vel == 2)
                rotacijaModela.eulerAngles = Konstante.rotModela2;
            else if (vel == 3)
                rotacijaModela.eulerAngles = Konstante.rotModela3;
            else if (vel == 4)
                rotacijaModela.eulerAngles = Konstante.rotModela4;
            else if (vel == 5)
                rotacijaModela.eulerAngles = Konstante.rotModela5;
            else if (vel == 6)
                rotacijaModela.eulerAngles = Konstante.rotModela6;
        }
        else if (soba == 1) //kuhinja
        {
            if (vel == 1)
                rotacijaModela.eulerAngles = Konstante.rotModelaKuh1;
            else if (vel == 2)
                rotacijaModela.eulerAngles = Konstante.rotModelaKuh2;
            else if (vel == 3)
                rotacijaModela.eulerAngles = Konstante.rotModelaKuh3;
            else if (vel == 4)
                rotacijaModela.eulerAngles = Konstante.rotModelaKuh4;
            else if (vel == 5)
                rotacijaModela.eulerAngles = Konstante.rotModelaKuh5;
            else if (vel == 6)
                rotacijaModela.eulerAngles = Konstante.rotModelaKuh6;
        }
        else if (soba == 2) //kupatilo
        {
            if (vel == 1)
                rotacijaModela.eulerAngles = Konstante.rotModelaKup1;
            else if (vel == 2)
                rotacijaModela.eulerAngles = Konstante.rotModelaKup2;
            else if (vel == 3)
                rotacijaModela.eulerAngles = Konstante.rotModelaKup3;
            else if (vel == 4)
                rotacijaModela.eulerAngles = Konstante.rotModelaKup4;
            else if (vel == 5)
                rotacijaModela.eulerAngles = Konstante.rotModelaKup5;
            else if (vel == 6)
                rotacijaModela.eulerAngles = Konstante.rotModelaKup6;
        }
        else if (soba == 3) //spavaca
        {
            if (vel == 1)
                rotacijaModela.eulerAngles = Konstante.rotModelaSpav1;
            else if (vel == 2)
                rotacijaModela.eulerAngles = Konstante.rotModelaSpav2;
            else if (vel == 3)
                rotacijaModela.eulerAngles = Konstante.rotModelaSpav3;
            else if (vel == 4)
                rotacijaModela.eulerAngles = Konstante.rotModelaSpav4;
            else if (vel == 5)
                rotacijaModela.eulerAngles = Konstante.rotModelaSpav5;
            else if (vel == 6)
                rotacijaModela.eulerAngles = Konstante.rotModelaSpav6;
        }
    }

    public void PodesiModelPisanje(int vel)
    {
    Debug.Log("PodesiModelPisanje");
        // The level comes from the argument, not PlayerPrefs, so the caller chooses it. The three
        // chains are independent, and a level outside 1 to 6 leaves all three components
        // unchanged.
        if (vel == 1)
            pozicijaModela.localPosition = Konstante.pozModelaPisanje1;
        else if (vel == 2)
            pozicijaModela.localPosition = Konstante.pozModelaPisanje2;
        else if (vel == 3)
            pozicijaModela.localPosition = Konstante.pozModelaPisanje3;
        else if (vel == 4)
            pozicijaModela.localPosition = Konstante.pozModelaPisanje4;
        else if (vel == 5)
            pozicijaModela.localPosition = Konstante.pozModelaPisanje5;
        else if (vel == 6)
            pozicijaModela.localPosition = Konstante.pozModelaPisanje6;
        // Scale is chosen from the same level as the position above, so both come from the same
        // row of writing presets.
        if (vel == 1)
            velicinaModela.localScale = Konstante.velModelaPisanje1;
        else if (vel == 2)
            velicinaModela.localScale = Konstante.velModelaPisanje2;
        else if (vel == 3)
            velicinaModela.localScale = Konstante.velModelaPisanje3;
        else if (vel == 4)
            velicinaModela.localScale = Konstante.velModelaPisanje4;
        else if (vel == 5)
            velicinaModela.localScale = Konstante.velModelaPisanje5;
        else if (vel == 6)
            velicinaModela.localScale = Konstante.velModelaPisanje6;
        // Rotation is written to world-space eulerAngles, matching what IzlogujExternoZaPisanje
        // logs.
        if (vel == 1)
            rotacijaModela.eulerAngles = Konstante.rotModelaPisanje1;
        else if (vel == 2)
            rotacijaModela.eulerAngles = Konstante.rotModelaPisanje2;
        else if (vel == 3)
            rotacijaModela.eulerAngles = Konstante.rotModelaPisanje3;
        else if (vel == 4)
            rotacijaModela.eulerAngles = Konstante.rotModelaPisanje4;
        else if (vel == 5)
            rotacijaModela.eulerAngles = Konstante.rotModelaPisanje5;
        else if (vel == 6)
            rotacijaModela.eulerAngles = Konstante.rotModelaPisanje6;
    }

    public void PodesiModelSranje(int vel)
    {
    Debug.Log("PodesiModelSranje");
        // Same structure as PodesiModelPisanje with the Sranje presets; the level again comes from
        // the argument.
        if (vel == 1)
            pozicijaModela.localPosition = Konstante.pozModelaSranje1;
        else if (vel == 2)
            pozicijaModela.localPosition = Konstante.pozModelaSranje2;
        else if (vel == 3)
            pozicijaModela.localPosition = Konstante.pozModelaSranje3;
        else if (vel == 4)
            pozicijaModela.localPosition = Konstante.pozModelaSranje4;
        else if (vel == 5)
            pozicijaModela.localPosition = Konstante.pozModelaSranje5;
        else if (vel == 6)
            pozicijaModela.localPosition = Konstante.pozModelaSranje6;
        // Scale uses the same argument level, so position and scale stay from one row.
        if (vel == 1)
            velicinaModela.localScale = Konstante.velModelaSranje1;
        else if (vel == 2)
            velicinaModela.localScale = Konstante.velModelaSranje2;
        else if (vel == 3)
            velicinaModela.localScale = Konstante.velModelaSranje3;
        else if (vel == 4)
            velicinaModela.localScale = Konstante.velModelaSranje4;
        else if (vel == 5)
            velicinaModela.localScale = Konstante.velModelaSranje5;
        else if (vel == 6)
            velicinaModela.localScale = Konstante.velModelaSranje6;
        // Rotation uses the same argument level and world-space eulerAngles, as the O-key log
        // reads it.
        if (vel == 1)
            rotacijaModela.eulerAngles = Konstante.rotModelaSranje1;
        else if (vel == 2)
            rotacijaModela.eulerAngles = Konstante.rotModelaSranje2;
        else if (vel == 3)
            rotacijaModela.eulerAngles = Konstante.rotModelaSranje3;
        else if (vel == 4)
            rotacijaModela.eulerAngles = Konstante.rotModelaSranje4;
        else if (vel == 5)
            rotacijaModela.eulerAngles = Konstante.rotModelaSranje5;
        else if (vel == 6)
            rotacijaModela.eulerAngles = Konstante.rotModelaSranje6;
    }

    public void PodesiModelPosleNuzde()
    {
    Debug.Log("PodesiModelPosleNuzde");
        // Unlike the two methods above, the level is read from PlayerPrefs with a default of 1;
        // kojaSoba is left unchanged.
        int velB = PlayerPrefs.GetInt("velicinaModela", 1);
        if (velB == 1)
            pozicijaModela.localPosition = Konstante.pozModelaPosleNuzde1;
        else if (velB == 2)
            pozicijaModela.localPosition = Konstante.pozModelaPosleNuzde2;
        else if (velB == 3)
            pozicijaModela.localPosition = Konstante.pozModelaPosleNuzde3;
        else if (velB == 4)
            pozicijaModela.localPosition = Konstante.pozModelaPosleNuzde4;
        else if (velB == 5)
            pozicijaModela.localPosition = Konstante.pozModelaPosleNuzde5;
        else if (velB == 6)
            pozicijaModela.localPosition = Konstante.pozModelaPosleNuzde6;
        // Scale picks from the same saved level as the position lookup.
        if (velB == 1)
            velicinaModela.localScale = Konstante.velModelaPosleNuzde1;
        else if (velB == 2)
            velicinaModela.localScale = Konstante.velModelaPosleNuzde2;
        else if (velB == 3)
            velicinaModela.localScale = Konstante.velModelaPosleNuzde3;
        else if (velB == 4)
            velicinaModela.localScale = Konstante.velModelaPosleNuzde4;
        else if (velB == 5)
            velicinaModela.localScale = Konstante.velModelaPosleNuzde5;
        else if (velB == 6)
            velicinaModela.localScale = Konstante.velModelaPosleNuzde6;
        // Rotation picks from the same saved level, so all three components match one preset row.
        if (velB == 1)
            rotacijaModela.eulerAngles = Konstante.rotModelaPosleNuzde1;
        else if (velB == 2)
            rotacijaModela.eulerAngles = Konstante.rotModelaPosleNuzde2;
        else if (velB == 3)
            rotacijaModela.eulerAngles = Konstante.rotModelaPosleNuzde3;
        else if (velB == 4)
            rotacijaModela.eulerAngles = Konstante.rotModelaPosleNuzde4;
        else if (velB == 5)
            rotacijaModela.eulerAngles = Konstante.rotModelaPosleNuzde5;
        else if (velB == 6)
            rotacijaModela.eulerAngles = Konstante.rotModelaPosleNuzde6;
    }

    public void PodesiModelIznadTushiranje()
    {
    }

    public void PodesiModelTusiranje()
    {
        // Reads the saved level like PodesiModelPosleNuzde; kojaSoba stays as it was, so a later
        // slider change leaves this pose.
        int velB = PlayerPrefs.GetInt("velicinaModela", 1);
        if (velB == 1)
            pozicijaModela.localPosition = Konstante.pozModelaTusiranje1;
        else if (velB == 2)
            pozicijaModela.localPosition = Konstante.pozModelaTusiranje2;
        else if (velB == 3)
            pozicijaModela.localPosition = Konstante.pozModelaTusiranje3;
        else if (velB == 4)
            pozicijaModela.localPosition = Konstante.pozModelaTusiranje4;
        else if (velB == 5)
            pozicijaModela.localPosition = Konstante.pozModelaTusiranje5;
        else if (velB == 6)
            pozicijaModela.localPosition = Konstante.pozModelaTusiranje6;
        // Scale comes from the same saved level, so it matches the position row above.
        if (velB == 1)
            velicinaModela.localScale = Konstante.velModelaTusiranje1;
        else if (velB == 2)
            velicinaModela.localScale = Konstante.velModelaTusiranje2;
        else if (velB == 3)
            velicinaModela.localScale = Konstante.velModelaTusiranje3;
        else if (velB == 4)
            velicinaModela.localScale = Konstante.velModelaTusiranje4;
        else if (velB == 5)
            velicinaModela.localScale = Konstante.velModelaTusiranje5;
        else if (velB == 6)
            velicinaModela.localScale = Konstante.velModelaTusiranje6;
        // Rotation uses the same level and is written in world space, matching what the L-key log
        // prints when kojaSoba is 5.
        if (velB == 1)
            rotacijaModela.eulerAngles = Konstante.rotModelaTusiranje1;
        else if (velB == 2)
            rotacijaModela.eulerAngles = Konstante.rotModelaTusiranje2;
        else if (velB == 3)
            rotacijaModela.eulerAngles = Konstante.rotModelaTusiranje3;
        else if (velB == 4)
            rotacijaModela.eulerAngles = Konstante.rotModelaTusiranje4;
        else if (velB == 5)
            rotacijaModela.eulerAngles = Konstante.rotModelaTusiranje5;
        else if (velB == 6)
            rotacijaModela.eulerAngles = Konstante.rotModelaTusiranje6;
    }

    public void PodesiNivoTrudnoce()
    {
        // Sets blend shape index 0 on the body from Konstante.BellyBlendShapeWeight, then has
        // DressCharacter update its own blend shapes, so the body weight is in place before the
        // clothing step runs. Both components are looked up on every call.
        teloSaBlendshapeom.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(0, Konstante.BellyBlendShapeWeight);
        DressUp.GetComponent<DressCharacter>().PodesiBlendShapeove();
    }

    public void PodesiVelicinuStomaka()
    {
    }
}
