/*
 * Moves a star effect from where it was enabled to the "zvezdaTarget" object along a cubic Bezier
 * curve, spinning it as it goes. When it arrives, it tells the parent's ChargeControll through
 * StigaoEfekat and then destroys itself.
 */
using UnityEngine;

public class ZvezdicaLevelEfekat : MonoBehaviour {
	private bool move = false;
	
	private Transform targetTrans;
	private Vector3 startPosition;
	
	private float BezierTime = 0; //from 0 to 1
	/// <summary>
	/// A fixed world-space point used as both inner control points, so the curve bows toward it.
	/// </summary>
	Vector3 c1 = new Vector3 (97.94992f, 1.841097f, 0);
	
	/// <summary>
	/// Standard cubic Bezier blend. At t = 0.5 the weights are 0.125, 0.375, 0.375 and 0.125 for p0
	/// to p3.
	/// </summary>
	private  Vector3 CalculateCubicBezierPoint (float t, 
	                                           Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3){ 
		float u = 1 - t;
		float tt = t * t;
		float uu = u * u;
		float uuu = uu * u;
		float ttt = tt * t;
		
		Vector3 retVal = uuu * p0; 
		retVal += 3f * uu*t * p1; 
		retVal += 3f * u*tt * p2; 
		retVal += ttt * p3; 
		return retVal;
	}
	void OnEnable () {
		
		startPosition = this.transform.position;
		// The target is found once, but its position is read every frame, so a moving target is
		// followed.
		targetTrans = GameObject.Find ("zvezdaTarget").transform;
		move = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (move) {
			// The time advances at twice deltaTime, so the flight lasts about 0.5 seconds.
			BezierTime = BezierTime + Time.deltaTime * 2;
			
			// This check runs before positioning, so a frame with t ≥ 1 ends the flight instead of
			// drawing past the target.
			if (BezierTime >= 1 ) {
				transform.parent.GetComponent<ChargeControll> ().StigaoEfekat ();
				move = false;
				Destroy (gameObject);
				return;
			}
			
			Vector3 temp = CalculateCubicBezierPoint (BezierTime, 
			                                          startPosition,
			                                          c1, c1, targetTrans.position);
			
			transform.position = temp;
			
			transform.Rotate(0, 0, -30);
			// The flight can also end early if the star is already within 0.01 units of the
			// target. Clearing move and destroying the object keeps StigaoEfekat to a single call.
			if (Vector3.Distance (transform.position, targetTrans.position) < 0.01f) {
				transform.parent.GetComponent<ChargeControll>().StigaoEfekat(); 
				move = false;
				Destroy(gameObject);
			}
		}
	}
	
	
}
