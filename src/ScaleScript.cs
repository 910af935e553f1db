/*
 * MonoBehaviour whose constructor and Start have empty bodies, so attaching it has no effect at
 * runtime.
 */
using UnityEngine;
 
public class ScaleScript : MonoBehaviour {
private float tempScale;
 
 public ScaleScript(){
	
	}

    void Start () {
	  }
}
