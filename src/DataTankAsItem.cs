using UnityEngine;

public class DataTankAsItem : DataWeaponItem
{
    public int tankHp;
    public float tankSpeed;
    public DataWeaponItem[] hiddenItems = new DataWeaponItem[0];

    /// <summary>
    /// Each level multiplies the hp by tankUpgradeHpAmount; level 1 has the base hp.
    /// </summary>
    public int GetTankHpByLevel(int level)
    {
        return (int)(tankHp * Mathf.Pow(ConstValue.tankUpgradeHpAmount, level - 1));
    }

    public int GetTankHp()
    {
        return GetTankHpByLevel(itemLevel);
    }
}
