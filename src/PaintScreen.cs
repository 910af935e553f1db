using UnityEngine;

/// <summary>
/// The colouring page being painted and its uncoloured original.
/// </summary>
public class PaintScreen : MonoBehaviour
{
    public Texture2D paintedImage;
    public Texture2D originalImage;

    public void ResetImageFromDialog()
    {
        paintedImage.SetPixels(originalImage.GetPixels());
        paintedImage.Apply();
    }
}
