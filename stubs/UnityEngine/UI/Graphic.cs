// Stand-in for the Unity engine: Graphic and MaskableGraphic (color, material, raycastTarget as plain state).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        static Material defaultGraphicMaterial;

        public Color color = Color.white;
        public bool raycastTarget = true;
        Material assignedMaterial;

        // The assigned material, else the shared default UI material.
        public virtual Material material
        {
            get
            {
                if (assignedMaterial != null) return assignedMaterial;
                if (defaultGraphicMaterial == null) defaultGraphicMaterial = new Material { name = "Default UI Material" };
                return defaultGraphicMaterial;
            }
            set { assignedMaterial = value; }
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }
}
