using UnityEngine;

public class DialyRewardEkran : MonoBehaviour
{
}
