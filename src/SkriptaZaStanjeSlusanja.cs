using UnityEngine;

/// <summary>
/// Animator state hook that, after half a second in the state, asks the animation controller to
/// turn listening on, then repeats every 0.5 seconds while the state keeps running.
/// </summary>
public class SkriptaZaStanjeSlusanja : StateMachineBehaviour
{

    private float entryTime; //will store the time at which the Entry state was entered
    private float currentTime; //will store the current time, used in OnStateUpdate
    private float timeSpentInState; //will store the difference between the two above
    private float durrationOfAnim; //will store the duration of current anim
    private float timeToTryToListen; //will store the for how long will we listen to the user

    private int count;
    // OnStateEnter is called before OnStateEnter is called on any state inside this state machine
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        entryTime = Time.time; //store the entry time
        durrationOfAnim = stateInfo.length; //store the total duration of anim in seconds
        // Fixed interval, independent of the clip length read above; a clip shorter than 0.5
        // seconds can leave the state before listening is ever triggered.
        timeToTryToListen = 0.5f; //hard coded time, we will listen to user for 0.5 seconds since the time anim clip entered 
        Debug.Log("duration of anim is " + durrationOfAnim);
    }

    // OnStateUpdate is called before OnStateUpdate is called on any state inside this state machine
    //posto je slusanje u idle clipu moramo da ga zaustavimo ako je detektovan zvuk ili glas, na primer u prvom start clipu
    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        currentTime = Time.time; //store the current time at all time (update cycle)
        timeSpentInState = currentTime - entryTime; // store the difference
        if (timeSpentInState >= timeToTryToListen) // have we spent enough time in this idle clip ?
        {
            // Resetting the reference time turns this into a repeating timer: with 0.5 s, calls go
            // out at about 0.5, 1.0, 1.5 s and so on, rather than every frame after the first half
            // second.
            entryTime = Time.time; // if yes, we restart the entryTime from the next anim clip
            Debug.Log("Pali Slusanje iz idle Pranje Zuba");
            // Throws if no object with this name exists in the scene, since the result of Find is
            // used without a null check.
            GameObject.Find("KontrolaAnimacijaPranjeZuba").SendMessage("UkljuciSlusanje", "bilosta");
        }
    }
}
