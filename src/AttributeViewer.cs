using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One attribute row of the item panel: a title, a value, and a bar with the current and the
/// next level's marks.
/// </summary>
public class AttributeViewer : MonoBehaviour
{
    [SerializeField] Text titleText = null;
    [SerializeField] Text valueText = null;
    [SerializeField] Image currentBar = null;
    [SerializeField] Image nextLevelBar = null;

    public void UpdateViewer(string attributeTitle, string mainValueString, Color themeColor, float currentValue, float maxValue, float nextLevelValue)
    {
        titleText.text = attributeTitle;
        titleText.color = themeColor;
        valueText.text = mainValueString;
        currentBar.fillAmount = currentValue / maxValue;
        nextLevelBar.fillAmount = nextLevelValue / maxValue;
    }
}
