using UnityEngine;

/// <summary>
/// Holds a speed value and a Rigidbody field; its update methods do nothing.
/// </summary>
public class FidgetSpin : MonoBehaviour
{

    private Rigidbody rigid;

    public float speed;
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       
    }
}
