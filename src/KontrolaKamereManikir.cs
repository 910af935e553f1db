/*
 * Drives two hand animators and a camera that can be rotated by dragging, using keyboard
 * shortcuts, pose buttons and mouse input. Every state change goes through SetState, which writes
 * the StanjeRuka and StanjeFingers animator integers and decides whether dragging may rotate the
 * camera. Painting states lock the camera and reset it, while photoshoot states unlock it. Update
 * raycasts each press and release through the HUD camera first. A press on a HUD object animates
 * it as a button, and it counts as a click only if the release lands on the same object. A press
 * on empty HUD space starts a camera drag when rotation is allowed.
 */
using UnityEngine;

public class KontrolaKamereManikir : MonoBehaviour
{
    public Camera HudCamera;
    public Camera MainCamera;

    /// <summary>
    /// Set only by SetState: true for the three photoshoot states and false for all the others.
    /// </summary>
    bool canRotateCamera ;
    bool rotateStarted;
    /// <summary>
    /// Names of the objects hit at mouse-down, kept until mouse-up so the code can check that press
    /// and release landed on the same object.
    /// </summary>
    string rez2dKamera;
    string rez3dKamera;
    /// <summary>
    /// Screen position at mouse-down; the drag offset is measured from this point, not from the
    /// previous frame.
    /// </summary>
    Vector3 PozicijaMisPocetna;
    Vector3 pocetnaRotacija;
    Vector3 pocetnaRotacija2;
    Vector3 novaRazlika = Vector3.zero;
    Vector3 worldTrenutna = Vector3.zero;
    /// <summary>
    /// Parallel arrays indexed by pose number, so neaktivni must be at least as long as aktivni.
    /// </summary>
    public GameObject[] aktivni;
    public GameObject[] neaktivni;
    public Transform cameraRotateTrans;
    public Transform cameraRotateTrans2;
    public enum StateOfHand
    {
        Idle,
        PaintingFinger1,
        PaintingFinger2,
        PaintingFinger3,
        PaintingFinger4,
        PaintingFinger5,
        PhotoshootIdle0,
        PhotoshootIdle1,
        PhotoshootIdle2
    }
    public Animator rukaAnim;
    public Animator rukaHolderAnim;
    /// <summary>
    /// Name of the last pressed button, so the release resets the same object even if the pointer
    /// has moved.
    /// </summary>
    string pom = string.Empty;

    void Start()
    {
    }

    public void UpalioPoziranje()
    {
        PostaviStanjePoziranje(0);
    }

    /// <summary>
    /// Clears the drag rotation on cameraRotateTrans2, and Idle then zeroes cameraRotateTrans as
    /// well.
    /// </summary>
    public void UgasioPoziranje()
    {
        cameraRotateTrans2.localEulerAngles = Vector3.zero;
        SetState(StateOfHand.Idle);
    }

    /// <summary>
    /// Shows only the aktivni object at index stanje and hides its neaktivni partner; every other
    /// index gets the reverse. Values 0 to 2 also select a photoshoot state. Any other value only
    /// toggles the objects, and a value outside the array leaves every aktivni object hidden.
    /// </summary>
    public void PostaviStanjePoziranje(int stanje)
    {
        for (int i = 0; i < aktivni.Length; i++)
        {
            if (i == stanje)
            {
                aktivni[i].SetActive(true);
                neaktivni[i].SetActive(false);
            }
            else
            {
                aktivni[i].SetActive(false);
                neaktivni[i].SetActive(true);
            }
        }
        if (stanje == 0)
        {
            SetState(StateOfHand.PhotoshootIdle0);
        }
        else if (stanje == 1)
        {
            SetState(StateOfHand.PhotoshootIdle1);
        }
        else if (stanje == 2)
        {
            SetState(StateOfHand.PhotoshootIdle2);
        }
    }

    void Update()
    {
        // Keyboard shortcuts: W goes to Idle, A, S, D, F and G select painting fingers 1 to 5, and
        // R picks a random photoshoot state.
        if(Input.GetKeyUp(KeyCode.W))
        {
            SetState(StateOfHand.Idle);
        }
        if(Input.GetKeyUp(KeyCode.A))
        {
            SetState(StateOfHand.PaintingFinger1);
        }
        if (Input.GetKeyUp(KeyCode.S))
        {
            SetState(StateOfHand.PaintingFinger2);
        }
        if (Input.GetKeyUp(KeyCode.D))
        {
            SetState(StateOfHand.PaintingFinger3);
        }
        if (Input.GetKeyUp(KeyCode.F))
        {
            SetState(StateOfHand.PaintingFinger4);
        }
        if (Input.GetKeyUp(KeyCode.G))
        {
            SetState(StateOfHand.PaintingFinger5);
        }
        if (Input.GetKeyUp(KeyCode.R))
        {
            // The integer overload excludes its upper bound, so this yields 0, 1 or 2.
            int random = UnityEngine.Random.Range(0, 3);
            if (random == 0)
            {
                SetState(StateOfHand.PhotoshootIdle0);
            }
            else if (random == 1)
            {
                SetState(StateOfHand.PhotoshootIdle1);
            }
            else if (random == 2)
            {
                SetState(StateOfHand.PhotoshootIdle2);
            }
        }
        if (Input.GetMouseButtonDown(0))
        {
            PozicijaMisPocetna = Input.mousePosition;
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
            // An empty name means the HUD ray hit nothing, so the press belongs to the 3D scene. A
            // drag starts only when the current state allows rotation, and the start angles are
            // captured so that later frames rotate relative to them.
            if (rez2dKamera == string.Empty)
            {
                if (canRotateCamera)
                {
                    pocetnaRotacija = cameraRotateTrans.eulerAngles;
                    pocetnaRotacija2 = cameraRotateTrans2.eulerAngles;
                    rotateStarted = true;
                }
            }
            else
            {
                AnimacijaDugmeta(rez2dKamera, 0);
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2dKameraPom = RaycastFunct2DCamera(Input.mousePosition);
            string rez3dKameraPom = RaycastFunct3DCamera(Input.mousePosition);
            // The branch is chosen from the mouse-down result, not from where the pointer is
            // released.
            if (rez2dKamera == string.Empty)
            {
                // Ending a drag uses up the release, so a drag is never also a 3D click. When
                // rotation is locked, a press and release on the same 3D object counts as a click.
                if(rotateStarted)
                {
                    rotateStarted = false;
                }
                else if (rez3dKamera == rez3dKameraPom)
                {
                    KlikNa3DObjekat(rez3dKameraPom);
                }
            }
            else
            {
                if (rez2dKamera == rez2dKameraPom)
                {
                    KlikNa2DObjekat(rez2dKameraPom);
                }
                // The pressed animation is cleared whether or not the click counted.
                AnimacijaDugmeta(rez2dKamera, 1);
            }
        }
        else if (rotateStarted)
        {

            Vector3 pozTekuca = Input.mousePosition;

            // Both screen points are converted through the HUD camera, so the offsets are in that
            // camera's world units.
            Vector3 vratiPocetnu = HudCamera.ScreenToWorldPoint(PozicijaMisPocetna);
            novaRazlika = worldTrenutna - HudCamera.ScreenToWorldPoint(pozTekuca);
            worldTrenutna = HudCamera.ScreenToWorldPoint(pozTekuca);

            // Horizontal movement is scaled by 30 and vertical by 10. Example: if the drag starts
            // at world x 0 and the pointer is now at 0.5, difZaX is (0 - 0.5) * 30 = -15, and the
            // yaw below becomes the starting yaw + 15 degrees.
            float difZaX = (vratiPocetnu.x - worldTrenutna.x) * 30;
            float difZaY = (vratiPocetnu.y - worldTrenutna.y) * 10;

            Vector3 novaRotacija = new Vector3(Mathf.Clamp(pocetnaRotacija.x + difZaY, -30, 30), pocetnaRotacija.y, pocetnaRotacija.z);
            Vector3 novaRotacija2 = new Vector3(pocetnaRotacija2.x, pocetnaRotacija2.y - difZaX, pocetnaRotacija2.z);
            cameraRotateTrans2.localEulerAngles = new Vector3(novaRotacija2.x, novaRotacija2.y, novaRotacija2.z);
        }
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
    }
    void KlikNa3DObjekat(string imeObjekta)
    {
    }
    /// <summary>
    /// Painting states set StanjeRuka to 3 and StanjeFingers to the finger number, lock rotation
    /// and snap cameraRotateTrans back to zero. Photoshoot states set StanjeRuka to 0, 1 or 2 with
    /// StanjeFingers 0 and unlock rotation without touching the camera. Idle sets both integers to
    /// 0, then locks and resets the camera like a painting state.
    /// </summary>
    void SetState(StateOfHand state)
    {
        if (state == StateOfHand.Idle)
        {
            rukaAnim.SetInteger("StanjeRuka", 0);
            rukaHolderAnim.SetInteger("StanjeFingers", 0);
            canRotateCamera = false;
            cameraRotateTrans.localRotation = Quaternion.Euler(Vector3.zero);
        }
        else if (state == StateOfHand.PaintingFinger1)
        {
            rukaAnim.SetInteger("StanjeRuka", 3);
            rukaHolderAnim.SetInteger("StanjeFingers", 1);
            canRotateCamera = false;
            cameraRotateTrans.localRotation = Quaternion.Euler(Vector3.zero);
        }
        else if (state == StateOfHand.PaintingFinger2)
        {
            rukaAnim.SetInteger("StanjeRuka", 3);
            rukaHolderAnim.SetInteger("StanjeFingers", 2);
            canRotateCamera = false;
            cameraRotateTrans.localRotation = Quaternion.Euler(Vector3.zero);
        }
        else if (state == StateOfHand.PaintingFinger3)
        {
            rukaAnim.SetInteger("StanjeRuka", 3);
            rukaHolderAnim.SetInteger("StanjeFingers", 3);
            canRotateCamera = false;
            cameraRotateTrans.localRotation = Quaternion.Euler(Vector3.zero);
        }
        else if (state == StateOfHand.PaintingFinger4)
        {
            rukaAnim.SetInteger("StanjeRuka", 3);
            rukaHolderAnim.SetInteger("StanjeFingers", 4);
            canRotateCamera = false;
            cameraRotateTrans.localRotation = Quaternion.Euler(Vector3.zero);
        }
        else if (state == StateOfHand.PaintingFinger5)
        {
            rukaAnim.SetInteger("StanjeRuka", 3);
            rukaHolderAnim.SetInteger("StanjeFingers", 5);
            canRotateCamera = false;
            cameraRotateTrans.localRotation = Quaternion.Euler(Vector3.zero);
        }
        else if (state == StateOfHand.PhotoshootIdle0)
        {
            rukaAnim.SetInteger("StanjeRuka", 0);
            rukaHolderAnim.SetInteger("StanjeFingers", 0);
            canRotateCamera = true;
        }
        else if (state == StateOfHand.PhotoshootIdle1)
        {
            rukaAnim.SetInteger("StanjeRuka", 1);
            rukaHolderAnim.SetInteger("StanjeFingers", 0);
            canRotateCamera = true;
        }
        else if (state == StateOfHand.PhotoshootIdle2)
        {
            rukaAnim.SetInteger("StanjeRuka", 2);
            rukaHolderAnim.SetInteger("StanjeFingers", 0);
            canRotateCamera = true;
        }
    }
    /// <summary>
    /// When on is 0, it stores arg and sets the dugmePritisnuto bool on that object's Animator. Any
    /// other value clears the bool on the stored name and ignores arg. Objects that GameObject.Find
    /// cannot locate, or that have no Animator, are skipped.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    /// <summary>
    /// Returns the name of the first collider that the HUD camera's ray hits within 30 units, or
    /// string.Empty when nothing is hit. Buttons are found again by name, so their names need to be
    /// unique among active objects.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30.0f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }

    /// <summary>
    /// The same test through MainCamera, used for objects in the 3D scene.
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
}
