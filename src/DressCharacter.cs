using UnityEngine;

public class DressCharacter : MonoBehaviour
{

    /// <summary>
    /// The worn elements follow the body's belly blend shape (PodesavanjeModela.PodesiNivoTrudnoce).
    /// </summary>
    public void PodesiBlendShapeove()
    {
        foreach (SkinnedMeshRenderer element in GetComponentsInChildren<SkinnedMeshRenderer>(true))
            element.SetBlendShapeWeight(0, Konstante.BellyBlendShapeWeight);
    }
}
