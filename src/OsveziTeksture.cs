/*
 * Holds three assignable Texture2D fields and runs in edit mode; its Start and Refresh bodies are
 * empty.
 */
using UnityEngine;

[ExecuteInEditMode]

public class OsveziTeksture : MonoBehaviour
{
    public Texture2D tekturaZaNokti;
    public Texture2D tekturaZaNoktiBezStikera;
    public Texture2D tekturaMaskaZaGlitter;
    // Use this for initialization
	void Start () {
	
	}
	
    public void Refresh()
    {
    }
}
