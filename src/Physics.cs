/*
 * Sits in the global namespace, so within global-namespace classes an unqualified Physics.Raycast
 * finds these overloads ahead of UnityEngine.Physics. While Konstante.Chartboost is set, each
 * overload reports no hit. Otherwise it forwards the call unchanged.
 */
using UnityEngine;

public class Physics
{
    public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
    {
        // When blocked, the real raycast still runs so that hitInfo is assigned, as an out
        // parameter requires. It then returns false whatever was hit.
        if (Konstante.Chartboost)
        {
            Debug.Log("blokiran klik zbog chartboost");
            UnityEngine.Physics.Raycast(ray, out hitInfo, maxDistance);
            return false;
        }
        else
           return UnityEngine.Physics.Raycast(ray, out hitInfo, maxDistance);
    }

    public static bool Raycast(Ray ray, out RaycastHit hitInfo)
    {
        if (Konstante.Chartboost)
        {
            Debug.Log("blokiran klik zbog chartboost");
            UnityEngine.Physics.Raycast(ray, out hitInfo);
            return false;
        }
        else
            return UnityEngine.Physics.Raycast(ray, out hitInfo);
    }

    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
    {
        if (Konstante.Chartboost)
        {
            Debug.Log("blokiran klik zbog chartboost");
            UnityEngine.Physics.Raycast(origin, direction, out hitInfo);
            return false;
        }
        else
            return UnityEngine.Physics.Raycast(origin, direction, out hitInfo);
    }

    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
    {
        if (Konstante.Chartboost)
        {
            Debug.Log("blokiran klik zbog chartboost");
            UnityEngine.Physics.Raycast(origin, direction, out hitInfo, maxDistance, layerMask);
            return false;
        }
        else
            return UnityEngine.Physics.Raycast(origin, direction, out hitInfo, maxDistance, layerMask);
    }
}
