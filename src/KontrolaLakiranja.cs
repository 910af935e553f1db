/*
 * Paints by spawning sprite decals while the pointer is held on the object named DeteKolajder. On
 * each frame of a stroke it raycasts to the mesh and turns the hit's texture coordinate into a
 * position under holderDecals. It places a coloured decal there and a matching decal under
 * holderDecalsMask, which is white when glitter is off. Spawning is limited both by time and by
 * distance from the last decal, and both limits depend on the brush type. On release it sends
 * SamoSacuvajSlikuLak to its parent. The colour and glitter state are read from PlayerPrefs every
 * time the component is enabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class KontrolaLakiranja : MonoBehaviour
{
    public KontrolaZvuka sounds;
    private Camera thisCamera;
    List<Vector3> linePoints = new List<Vector3>();
    public float startWidth = 1.0f;
    public float endWidth = 1.0f;
    public float threshold = 0.001f;
    int lineCount = 0;
    /// <summary>
    /// Starting at MaxValue makes the first distance check of a stroke always pass.
    /// </summary>
    private Vector3 lastPos = Vector3.one * float.MaxValue;
    bool poceoLakiranje;
    public GameObject deteKolajder;
    public Camera MainCamera;
    public GameObject[] maskeIspredZaNokte;
    public Transform holderDecals;
    public Transform holderDecalsMask;
    /// <summary>
    /// Time.time of the last spawned decal. With vremeDeltaInstanciranje at 0.05 s, at most about
    /// 20 decals are placed per second.
    /// </summary>
    float vremeInstanciranja;
    public GameObject brushDecal;
    Color bojaDecal;
    /// <summary>
    /// Static, so a value set elsewhere applies here; PodesiCetkicu reads it at the start of each
    /// stroke.
    /// </summary>
    public static int tipCetkice;
    bool crtaj;
    public Transform pomTrans;
    public MainMenuManikir menuManikir;
    public Camera canvasCam;
    string rez3dKamera = string.Empty;
    float vremeDeltaInstanciranje = 0.05f;
    Vector3 scaleDecal = new Vector3(1.0f, 1.0f, 1.0f);
    /// <summary>
    /// Parses RRGGBBAA hex after removing an optional 0x or # prefix. Example: "FF8000FF" gives
    /// 255, 128, 0, 255 as red, green, blue and alpha. Fewer than eight digits makes Substring
    /// throw, and characters after the eighth are ignored.
    /// </summary>
    public static Color hexToColor(string hex)
    {
        hex = hex.Replace("0x", "");//in case the string is formatted 0xFFFFFF
        hex = hex.Replace("#", "");//in case the string is formatted #FFFFFF
        byte r = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        byte c = byte.Parse(hex.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
        return new Color32(r, g, b, c);
    }

    void PodesiMaskeZaNokte()
    {
        for (int r = 0; r < maskeIspredZaNokte.Length; r++)
        {
            maskeIspredZaNokte[r].SetActive(false);
        }
    }

    void Awake()
    {
        thisCamera = canvasCam;
    }
    /// <summary>
    /// Re-reads the selected colour each time this component is enabled.
    /// </summary>
    void OnEnable()
    {
        bojaDecal = hexToColor(PlayerPrefs.GetString("TrenutnoSelektovanaBojaLaka", "FF006EFF"));

        int ceoIndex = PlayerPrefs.GetInt("TrenutnoSelektovanIndexLaka", 0);
        // An index above 23, or an even one, turns glitter on: 4 gives on, 5 gives off and 25
        // gives on.
        if (ceoIndex > 23 || ceoIndex % 2 == 0)
        {
            BojenjeNoktijuSve.glitterUkljucen = true;
        }
        else
        {
            BojenjeNoktijuSve.glitterUkljucen = false;
        }

        // SendMessage with default options logs an error if the parent has no UpalioLakiranje
        // receiver.
        transform.parent.SendMessage("UpalioLakiranje");

        PodesiMaskeZaNokte();

        deteKolajder.SetActive(true);
        // The first child is shown for one second, and then the Invoke of UgasiDete hides it.
        transform.GetChild(0).gameObject.SetActive(true);
        Invoke("UgasiDete", 1f);
    }

    void UgasiDete()
    {
        transform.GetChild(0).gameObject.SetActive(false);
    }

    void OnDisable()
    {
        // Guarded because the parent can already be gone during teardown; the message here is
        // optional.
        if (transform.parent != null)
        {
            transform.parent.SendMessage("UgasioLakiranjeEkran", SendMessageOptions.DontRequireReceiver);
            if (deteKolajder != null)
            {
                deteKolajder.SetActive(false);
            }
            transform.GetChild(0).gameObject.SetActive(false);
        }

    }

    void Start()
    {
    }

    public void SacuvaoSliku()
    {
        UpdateLine();
    }

    /// <summary>
    /// Sets the decal scale and minimum spacing for brush types 0 to 3; any other value keeps the
    /// previous stroke's settings. Spacing is measured in the canvas units produced by
    /// HitTestUVPosition, which are ten per UV unit, so type 3's threshold of 1 means a tenth of
    /// the UV range between decals.
    /// </summary>
    void PodesiCetkicu()
    {
        vremeDeltaInstanciranje = 0.05f;
        if (tipCetkice == 0)
        {
            scaleDecal = new Vector3(1.8f, 1.8f, 1.0f);

            threshold = 0.001f;
        }
        else if (tipCetkice == 1)
        {
            scaleDecal = new Vector3(0.9f, 0.9f, 1.0f);
            threshold = 0.001f;
        }
        else if (tipCetkice == 2)
        {
            scaleDecal = new Vector3(0.4f, 0.4f , 1.0f);
            threshold = 0.00001f;
        }
        else if (tipCetkice == 3)
        {
            scaleDecal = new Vector3(0.5f,0.5f , 1.0f);
            threshold = 1f;
        }
    }

    void PustiZvuk()
    {
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
            // Only presses that land on DeteKolajder can start a stroke.
            if (rez3dKamera == "DeteKolajder")
            {
                // While tutorijalManikirAktivan is set, painting is allowed only at
                // stanjeTutorijalaManikir 3 and 6, and each of those steps reports to menuManikir.
                if (!MainMenuManikir.tutorijalManikirAktivan || (MainMenuManikir.tutorijalManikirAktivan && (MainMenuManikir.stanjeTutorijalaManikir == 3 || MainMenuManikir.stanjeTutorijalaManikir == 6)))
                {
                    if(MainMenuManikir.tutorijalManikirAktivan && MainMenuManikir.stanjeTutorijalaManikir == 3)
                    {
                        this.menuManikir.BojioPrviPrstTutorijal();
                    }
                    if (MainMenuManikir.tutorijalManikirAktivan && MainMenuManikir.stanjeTutorijalaManikir == 6)
                    {
                        this.menuManikir.BojioDrugiPrstTutorijal();
                    }
                    // The stroke is marked as started even if the UV test below fails, so the
                    // release still fades the sound and sends the save message. Decals spawn only
                    // once crtaj is set.
                    poceoLakiranje = true;
                    Vector3 uvCoord = Vector3.zero;
                    if (HitTestUVPosition(ref uvCoord))
                    {
                        
                        // Reset so that the first decal of the new stroke passes the distance
                        // check.
                        lastPos = Vector3.one * float.MaxValue;
                        lineCount = 0;
                        PodesiCetkicu();
                        crtaj = true;
                    }
                }
            }
        }
        if (Input.GetKeyUp(KeyCode.G))//promena glittera da l' postoji ili ne postoji
        {
            BojenjeNoktijuSve.glitterUkljucen = !BojenjeNoktijuSve.glitterUkljucen;
        }
        // Ending a stroke fades sound 6, clears the stroke state and sends SamoSacuvajSlikuLak up
        // to the parent.
        if (Input.GetMouseButtonUp(0) && poceoLakiranje)
        {
            sounds.FadeOutZvuk(6);
            crtaj = false;
            linePoints.Clear();
            poceoLakiranje = false;
            transform.parent.SendMessage("SamoSacuvajSlikuLak");
        }
        if (poceoLakiranje)
        {
            Vector3 uvCoord = Vector3.zero;
            string rez3dKamera1 = RaycastFunct3DCamera(Input.mousePosition);
            // Decals spawn only while the pointer stays over DeteKolajder. Moving off pauses the
            // stroke without ending it.
            if (rez3dKamera1 == "DeteKolajder")
            {
                if (HitTestUVPosition(ref uvCoord))
                {
                    // A new decal is placed only when both the time gap and the distance gap are
                    // exceeded.
                    if (crtaj && vremeInstanciranja + vremeDeltaInstanciranje < Time.time)
                    {
                        Vector3 pomocniPromenljiva = uvCoord;
                        float udaljenost = Vector3.Distance(lastPos, pomocniPromenljiva);

                        if (udaljenost > threshold)
                        {
                            lastPos = pomocniPromenljiva;
                            vremeInstanciranja = Time.time;
                            GameObject pomocni = (GameObject)Instantiate(brushDecal, Vector3.zero, Quaternion.identity);
                            pomocni.transform.parent = holderDecals;
                            pomocni.transform.localPosition = uvCoord;
                            pomocni.transform.localScale = scaleDecal;
                            pomocni.GetComponent<SpriteRenderer>().color = bojaDecal;
                            // Each colour decal gets a twin under holderDecalsMask at the same
                            // position and scale; the twin is set to white only when glitter is
                            // off.
                            if (BojenjeNoktijuSve.glitterUkljucen)
                            {
                                GameObject pomocni3 = (GameObject)Instantiate(brushDecal, Vector3.zero, Quaternion.identity);
                                pomocni3.transform.parent = holderDecalsMask;
                                pomocni3.transform.localPosition = uvCoord;
                                pomocni3.transform.localScale = scaleDecal;
                                pomocni.GetComponent<SpriteRenderer>().color = bojaDecal;
                            }
                            else
                            {
                                GameObject pomocni3 = (GameObject)Instantiate(brushDecal, Vector3.zero, Quaternion.identity);
                                pomocni3.transform.parent = holderDecalsMask;
                                pomocni3.transform.localPosition = uvCoord;
                                pomocni3.transform.localScale = scaleDecal;
                                pomocni3.GetComponent<SpriteRenderer>().color = Color.white;
                            }
                        }
                    }
                }
            }
        }
    }

    void UpdateLine()
    {
    }

    /// <summary>
    /// Casts from MainCamera with no distance limit and needs a MeshCollider with a mesh, because
    /// only those report textureCoord. The UV is mapped into canvas space: with
    /// canvasCam.orthographicSize at 5, UV (0.25, 0.5) gives (-2.5, 0).
    /// </summary>
    private bool HitTestUVPosition(ref Vector3 uvWorldPosition)
    {
        RaycastHit hit;
        Vector3 cursorPosStars = MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f));
        int layerMask = 1 << 8;
        layerMask = ~layerMask;
        Vector3 screenPt = Input.mousePosition;
        Ray ray = MainCamera.ScreenPointToRay(screenPt+Vector3.forward*4.71f);
        if (Physics.Raycast(ray.origin, ray.direction, out hit))
        {
            MeshCollider meshCollider = hit.collider as MeshCollider;
            if (meshCollider == null || meshCollider.sharedMesh == null)
                return false;

            Vector2 pixelUV = new Vector2(hit.textureCoord.x, hit.textureCoord.y);

            uvWorldPosition.x = pixelUV.x * 10.0f - canvasCam.orthographicSize;
            uvWorldPosition.y = pixelUV.y * 10.0f - canvasCam.orthographicSize;
            uvWorldPosition.z = 0.0f;
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Returns the name of the first object within 30 units along MainCamera's ray, or string.Empty
    /// when nothing is hit.
    /// </summary>
    string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
    public static int kojiPrst = 1;
}
