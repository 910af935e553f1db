/*
 * Only holds four Inspector-assigned holder Transforms for screens and dialogs; Start does
 * nothing.
 */
using UnityEngine;

public class TestEkrana : MonoBehaviour {

    public Transform ekrani2dHolder;
    public Transform ekrani3dHolder;
    public Transform fullEkraniHolder;
    public Transform dijaloziHolder;

    // Use this for initialization
    void Start()
    {
    }



}
