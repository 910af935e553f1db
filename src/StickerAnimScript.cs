using UnityEngine;

/// <summary>
/// Hook for an animation event; it does nothing.
/// </summary>
public class StickerAnimScript : MonoBehaviour
{

    public Transform scriptTransform;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void FinishedAnim()
    {
    }
}
