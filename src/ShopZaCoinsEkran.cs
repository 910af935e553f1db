using UnityEngine;

public class ShopZaCoinsEkran : MonoBehaviour
{
}
