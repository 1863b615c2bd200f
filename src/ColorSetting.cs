/*
 * Supplies fixed UI colors for shop, lottery and quest states and lazily loads rank sprites. Most
 * getters pick a dimmed or a highlighted color from a single availability flag.
 */
using UnityEngine;

public static class ColorSetting
{
    public static Color weaponBackgroundColor = new Color32(185, 154, 94, 255);

    public static Sprite GetRankSprite(int gradeIndex)
    {
        // Sprites load from the Resources folder rankpack on the first call and are reused
        // afterwards. An index outside the loaded array throws IndexOutOfRangeException.
        if (spriteRankArray == null)
        {
            spriteRankArray = Resources.LoadAll<Sprite>("rankpack");
        }

        return spriteRankArray[gradeIndex];
    }

    static Sprite[] spriteRankArray = null;

    public static Color GetColorByPrice(long price)
    {
        return Color.white;
    }

    static Color GetColorByRGB(float r, float g, float b)
    {
        // Converts 0-255 channel values to Unity's 0-1 range with alpha 1, so (255, 135, 0)
        // becomes (1, 0.53, 0).
        return new Color(r / 255f, g / 255f, b / 255f);
    }

    public static Color GetBuyAbleColor(bool isAbleToBuy)
    {
        // Unaffordable items get dark gray and affordable ones a yellow tone.
        if (isAbleToBuy == false)
        {
            return GetColorByRGB(82, 82, 82);
        }

        return GetColorByRGB(241, 220, 62);
    }

    public static Color GetBuyAbleTextColor(bool isAbleToBuy)
    {
        if (isAbleToBuy == false)
        {
            return Color.red;
        }

        return Color.white;
    }

    public static Color GetFreeGoodsColor(bool isAbleToGet)
    {
        if (isAbleToGet == false)
        {
            return Color.gray;
        }

        return GetColorByRGB(255, 135, 0);
    }

    public static Color GetLotteryItemColor()
    {
        return GetColorByRGB(255, 255, 56);
    }

    public static Color GetQuestRewardColor(bool isAbleToGet)
    {
        if (isAbleToGet == false)
        {
            return GetColorByRGB(58, 58, 58);
        }

        return GetColorByRGB(119, 37, 255);
    }

    public static Color GetQuestFreeReward(bool isAbleToGet)
    {
        if (isAbleToGet == false)
        {
            return GetColorByRGB(58, 58, 58);
        }

        return GetColorByRGB(255, 221, 0);
    }
}
