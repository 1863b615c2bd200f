using UnityEngine;

public class TankSlot : MonoBehaviour
{
    [SerializeField] protected ItemType slotType;
}
