using UnityEngine;

public class DataWeaponItem : DataItem
{
    public bool isHave;
    public string itemName;
    public string itemInfoString;
    public int grade;
    /// <summary>
    /// Index into the Viewer's attribute names: 0 power, 3 tank hp.
    /// </summary>
    public int upgradeType;
    public int itemLevel = 1;
    public int itemMaxLevel = ConstValue.ItemMaxLevel;
    public int power;
    public float shootDelay;

    public BuyType buyType;
    public int needCoinForBuy;
    public int needDiaForBuy;
    public int needCoinForUpgrade;

    public int currentObtainCount;
    public int maxObtainCount = 1;

    public bool IsMaxLevel
    {
        get { return itemLevel >= itemMaxLevel; }
    }

    public bool IsSoldOut
    {
        get { return currentObtainCount >= maxObtainCount; }
    }

    public bool CanUpgrade()
    {
        return IsMaxLevel == false && TankManager.Instance.Coin >= needCoinForUpgrade;
    }

    /// <summary>
    /// Priced in gems or coins by buyType; nothing can be bought once sold out.
    /// </summary>
    public bool CanBuy()
    {
        if (IsSoldOut)
        {
            return false;
        }

        if (buyType == BuyType.Dia)
        {
            return TankManager.Instance.Dia >= needDiaForBuy;
        }

        return TankManager.Instance.Coin >= needCoinForBuy;
    }

    /// <summary>
    /// Each level multiplies the power by WeaponUpgradePowerRate; level 1 has the base power.
    /// </summary>
    public int GetPowerByLevel(int level)
    {
        return (int)(power * Mathf.Pow(ConstValue.WeaponUpgradePowerRate, level - 1));
    }

    public int GetCurrentPower()
    {
        return GetPowerByLevel(itemLevel);
    }

    public int GetNextLevelPower()
    {
        return GetPowerByLevel(itemLevel + 1);
    }
}
