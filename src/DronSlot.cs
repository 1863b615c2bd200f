/*
 * Pins the inherited slot type to Drone whenever the editor validates this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class DronSlot : TankSlot
{
    void OnValidate()
    {
        slotType = ItemType.Drone;
    }
}
