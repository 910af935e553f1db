using UnityEngine;

public class StickersMain : MonoBehaviour
{
    public enum StickerType { Ordinary, Rare, Epic }
}
