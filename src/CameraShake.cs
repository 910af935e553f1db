/*
 * Jitters the camera's local position every frame around the spot recorded at enable time, and
 * restores that spot on disable.
 */
using System;
using UnityEngine;
using Facebook.Unity;

public class CameraShake : MonoBehaviour
{

    public Transform camTransform;

    public float shakeVrednost = 0.7f;

    Vector3 originalPos;


    void OnEnable()
    {
        originalPos = camTransform.localPosition;
    }

    void OnDisable()
    {
        camTransform.localPosition = originalPos;
    }

    void Update()
    {
        // The offset is a random point inside a sphere of radius shakeVrednost.
        camTransform.localPosition = originalPos + UnityEngine.Random.insideUnitSphere * shakeVrednost;
    }
}
