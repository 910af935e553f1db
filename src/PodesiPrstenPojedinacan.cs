/*
 * Activates the object at index stanje and tints the renderer at the same index of deloviBoje with
 * boja.
 */
using UnityEngine;

public class PodesiPrstenPojedinacan : MonoBehaviour {
    public GameObject[] prstenje;
    public GameObject[] deloviBoje;

    public void PodesiPrsten(int stanje,Color boja)
    {
        prstenje[stanje].SetActive(true);
        deloviBoje[stanje].GetComponent<Renderer>().material.color = boja;

    }
	
}
