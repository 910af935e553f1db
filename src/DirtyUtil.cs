using UnityEngine;
#if UNITY_EDITOR
using UnityEditor.SceneManagement;
#endif

public class DirtyUtil
{
    public static void MarkSceneDirty()
    {
#if UNITY_EDITOR
        EditorSceneManager.MarkSceneDirty(UnityEditor.SceneManagement.EditorSceneManager.GetActiveScene());
#endif
    }
}
