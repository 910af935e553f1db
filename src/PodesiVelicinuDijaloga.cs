/*
 * Sizes a dialog from visinaDijaloga: when it changes, in the editor too, and pomeraj is on, the
 * end pieces move and the middle pieces scale; height 2 puts gore at 1.511 and dole at -1.476.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PodesiVelicinuDijaloga : MonoBehaviour
{
	public Transform gore;
	public Transform dole;
	public Transform sredinaCrveno;
	public Transform sredinaOkvir;

	public float visinaDijaloga;
	float prethodnaVisina;
	public bool pomeraj;

	void Start ()
	{
	
	}
	
	void Update ()
	{
		if(visinaDijaloga!=prethodnaVisina)
		{
			prethodnaVisina=visinaDijaloga;
			if(pomeraj) PodesiVisinu(visinaDijaloga);
		}
	}

	public void PodesiVisinu(float visinaDijaloga)
	{
		gore.localPosition = new Vector3 (0,visinaDijaloga-0.489f,0);
		dole.localPosition = new Vector3 (0,-visinaDijaloga+0.524f,0);
		sredinaCrveno.localScale = new Vector3 (1,visinaDijaloga*2,1);
		sredinaOkvir.localScale = new Vector3 (1,visinaDijaloga*1.34f+1f,1);
	}
}
