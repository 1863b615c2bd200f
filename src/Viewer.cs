/*
 * Fills the item detail panel from a DataWeaponItem for three contexts: preview, lobby upgrade and
 * shop purchase. It sets the rank icon, title, description, level line, attribute bars and an
 * action button. btnObjs[0] shows an animated price when an action is possible; otherwise
 * btnObjs[1] shows UnableBtnText for preview, max level or sold out. The price animates from the
 * previously shown value, held in lastCoinValue, toward the new one over half a second.
 */
using UnityEngine;
using UnityEngine.UI;
public class Viewer : MonoBehaviour
{
    public Text titleViewer = null;
    public Text levelViewer = null;

    [Space]
    public AttributeViewer[] attributeViewer;

    [Space]
    public Text btnTitleText = null;
    public Text btnExpectedValueText = null;
    public Text btnPriceText = null;
    public Text itemDetailText = null;

    public Text UnableBtnText = null;
    public Image goodsImg = null;
    public Sprite[] goodsSprites = null;
    public Image btnBackImg = null;

    public Image imageRankIcon = null;

    public GameObject[] btnObjs;

    /// <summary>
    /// Indexed by upgradeType and also used directly for slot titles: 0 labels the power bar, 2 the
    /// shot delay bar, 3 tank hp and 4 tank speed.
    /// </summary>
    private readonly string[] upgradeType = { "공격력", "지속시간", "발사 주기", "체력", "속도"};

    /// <summary>
    /// Price currently shown on the button; the next animation starts from it.
    /// </summary>
    private int lastCoinValue;
    private int lastDiaValue;

    public void UpdateViewerForPreview(DataWeaponItem itemData, Color mainColor)
    {
        UpdateRankIcon(itemData);

        UpdateAttributeViewer(itemData, mainColor);

        // Preview never offers an action, so only the unable-state button shows, with the preview
        // text.
        btnObjs[0].SetActive(false);
        btnObjs[1].SetActive(true);
        titleViewer.text = itemData.itemName;
        itemDetailText.text = itemData.itemInfoString;
        btnExpectedValueText.text = $"최대 레벨  :  {itemData.itemMaxLevel}";

        UnableBtnText.text = ConstValue.previewString;
        levelViewer.text = $"최대 레벨  :  {itemData.itemMaxLevel}";
    }

    public void UpdateViewerForWeaponBtnInLobby(DataWeaponItem itemData, Color mainColor)
    {
        UpdateRankIcon(itemData);

        bool isAbleBuy = itemData.CanUpgrade();
        bool isMaxLevel = itemData.IsMaxLevel;

        UpdateAttributeViewer(itemData, mainColor);
        titleViewer.text = itemData.itemName;
        itemDetailText.text = itemData.itemInfoString;
        btnTitleText.text = ConstValue.upgradeStr;

        goodsImg.sprite = goodsSprites[0];

        levelViewer.text = $"레벨  :  {itemData.itemLevel} / {itemData.itemMaxLevel}";

        if (isMaxLevel)
        {
            btnExpectedValueText.text = $"최대 레벨  :  {itemData.itemMaxLevel}";

            btnObjs[0].SetActive(false);
            btnObjs[1].SetActive(true);

            UnableBtnText.text = ConstValue.maxLevelString;
        }
        else
        {
            // Shows the gain from one more level. For example, current power 10 and next-level
            // power 12 give "+ 2" after the type label.
            btnExpectedValueText.text = $"{upgradeType[itemData.upgradeType]} + {itemData.GetNextLevelPower() - itemData.GetCurrentPower()}";

            btnObjs[0].SetActive(true);
            btnObjs[1].SetActive(false);

            // Stops any running price animation so two coroutines never write btnPriceText at
            // once. This stops every other coroutine on this component too.
            StopAllCoroutines();
            StartCoroutine(IeCoinUpdate(lastCoinValue, itemData.needCoinForUpgrade));
            // Updated after the coroutine starts, so the animation still begins from the old
            // price.
            lastCoinValue = itemData.needCoinForUpgrade;
        }

        // Set in both branches, so the colour follows CanUpgrade even at max level.
        btnPriceText.color = ColorSetting.GetBuyAbleTextColor(isAbleBuy);
    }

    public void UpdateViewerForShop(DataWeaponItem itemData, Color mainColor)
    {
        UpdateRankIcon(itemData);

        // Dia items use goodsSprites[1] and needDiaForBuy; every other buy type uses
        // goodsSprites[0] and needCoinForBuy.
        bool isBuyWithDia = itemData.buyType == BuyType.Dia;
        // Stays false when sold out, so the price gets the colour for false.
        bool isAbleBuy = false;

        bool isMaxLevel = itemData.IsMaxLevel;
        bool isSoldOut = itemData.IsSoldOut;

        UpdateAttributeViewer(itemData, mainColor);
        titleViewer.text = itemData.itemName;
        itemDetailText.text = itemData.itemInfoString;
        btnTitleText.text = ConstValue.buyStr;

        levelViewer.text = $"최대 레벨  :  {itemData.itemMaxLevel}";
        btnExpectedValueText.text = $"{itemData.currentObtainCount} / {itemData.maxObtainCount}";

        if (isSoldOut)
        {
            btnObjs[0].SetActive(false);
            btnObjs[1].SetActive(true);
            UnableBtnText.text = ConstValue.soldOutString;
        }
        else
        {
            int price = 0;
            if (isBuyWithDia)
            {
                goodsImg.sprite = goodsSprites[1];
                price = itemData.needDiaForBuy;
            }
            else
            {
                goodsImg.sprite = goodsSprites[0];
                price = itemData.needCoinForBuy;
            }

            isAbleBuy = itemData.CanBuy();

            btnObjs[0].SetActive(true);
            btnObjs[1].SetActive(false);
            StopAllCoroutines();
            // One lastCoinValue serves both currencies, so the animation starts from whatever
            // price was shown last.
            StartCoroutine(IeCoinUpdate(lastCoinValue, price));
            lastCoinValue = price;
        }

        btnPriceText.color = ColorSetting.GetBuyAbleTextColor(isAbleBuy);
    }

    /// <summary>
    /// Hides every slot, then fills slots 0 and 1 for upgrade type 0 or 3, plus slot 2 for tanks
    /// with hidden items. Any other type leaves all slots hidden.
    /// </summary>
    private void UpdateAttributeViewer(DataWeaponItem itemData, Color titleColor)
    {
        UpdateRankIcon(itemData);
        InitViewer();

        if (itemData.upgradeType == 0)
        {
            int currentPower = itemData.GetCurrentPower();
            int maxPower = itemData.GetPowerByLevel(itemData.itemMaxLevel);

            int nextPower             = itemData.GetPowerByLevel(itemData.itemLevel + 1) ;
            // At max level, the level+1 value is capped at the max-level power.
            nextPower = Mathf.Min(nextPower, maxPower);

            float btnCurrentDelay = itemData.shootDelay;
            // The delay and speed bars use fixed scales of 15 and 3 and pass 0 as the next-level
            // value.
            float btnMaxDelay     =  15f;

            attributeViewer[0].gameObject.SetActive(true);

            attributeViewer[0].UpdateViewer(
                attributeTitle     : upgradeType[0],
                mainValueString    : currentPower.ToString(ConstValue.Number0Form),
                themeColor         : titleColor,
                currentValue       : currentPower,
                maxValue           : maxPower,
                nextLevelValue     : nextPower
                );

            // The delay bar appears only for items with a positive shootDelay.
            if (btnCurrentDelay > 0)
            {
                attributeViewer[1].gameObject.SetActive(true);

                attributeViewer[1].UpdateViewer(
                    attributeTitle     : upgradeType[2],
                    mainValueString    : $"{btnCurrentDelay.ToString("F1")}초",
                    themeColor         : titleColor,
                    currentValue       : btnCurrentDelay,
                    maxValue           : btnMaxDelay,
                    nextLevelValue     : 0
                    );
            }
        }
        else if(itemData.upgradeType == 3)
        {
            // Type 3 items are read as DataTankAsItem to get hp, speed and hidden items.
            DataTankAsItem data = itemData as DataTankAsItem;

            int currentPower = data.GetTankHp();       // tank hp
            int maxPower = data.GetTankHpByLevel(data.itemMaxLevel);

            int nextPower = data.GetTankHpByLevel(itemData.itemLevel + 1);
            nextPower = Mathf.Min(nextPower, maxPower);

            float btnCurrentSpeed = data.tankSpeed;
            float btnMaxSpeed     = 3f;

            attributeViewer[0].gameObject.SetActive(true);

            attributeViewer[0].UpdateViewer(
                attributeTitle     : upgradeType[3],
                mainValueString    : currentPower.ToString(ConstValue.Number0Form),
                themeColor         : titleColor,
                currentValue       : currentPower,
                maxValue           : maxPower,
                nextLevelValue     : nextPower
                );

            attributeViewer[1].gameObject.SetActive(true);

            attributeViewer[1].UpdateViewer(
                attributeTitle     : upgradeType[4],
                mainValueString    : $"x{btnCurrentSpeed.ToString("F1")}",
                themeColor         : titleColor,
                currentValue       : btnCurrentSpeed,
                maxValue           : btnMaxSpeed,
                nextLevelValue     : 0
                );

            if (data.hiddenItems.Length > 0)
            {
                
                int currHiddenPower = 0;
                
                // Adds up the current power of every hidden item; for example, 30 and 20 give 50.
                for (int i = 0; i < data.hiddenItems.Length; ++i)
                    currHiddenPower += data.hiddenItems[i].GetCurrentPower();

                // Max and next are both set to the sum, so this bar always shows full.
                int maxHiddenPower = currHiddenPower;

                attributeViewer[2].gameObject.SetActive(true);

                attributeViewer[2].UpdateViewer(
                    attributeTitle     : upgradeType[0],
                    mainValueString    : currHiddenPower.ToString(ConstValue.Number0Form),
                    themeColor         : titleColor,
                    currentValue       : currHiddenPower,
                    maxValue           : maxHiddenPower,
                    nextLevelValue     : maxHiddenPower
                    );
            }
        }
    }
    private void UpdateRankIcon(DataWeaponItem itemData){
        imageRankIcon.sprite = ColorSetting.GetRankSprite(itemData.grade);
    }
    private void InitViewer()
    {
        for(int i = 0; i < attributeViewer.Length; ++i)
        {
            attributeViewer[i].gameObject.SetActive(false);
        }
    }


  

    /// <summary>
    /// Each frame lerps from the value shown on the previous frame toward the goal by the elapsed
    /// fraction, so the number moves fast at first. For example, going from 100 to 200, halfway
    /// through it shows 150, and the next frame starts from 150. After 0.5 s the loop ends and the
    /// exact goal is written, since the int cast truncates.
    /// </summary>
    private System.Collections.IEnumerator IeCoinUpdate(int currentValue, int goalValue) {
        float nowTime = 0;
        float maxTime = 0.5f;
        while(nowTime < maxTime) {
            currentValue = (int)Mathf.Lerp(currentValue, goalValue, nowTime / maxTime);
            btnPriceText.text = currentValue.ToString(ConstValue.Number0Form);

            nowTime += Time.deltaTime;
            yield return null;
        }
        btnPriceText.text = goalValue.ToString(ConstValue.Number0Form);
    }
}
