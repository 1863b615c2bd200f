using UnityEngine;

public class DataItem : ScriptableObject
{
    public ItemType itemType;
    public int itemIndex;
}
