/*
 * Gives InfoList the best planet index, formatted with ConstValue.Number0Form.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlanetInfo : InfoList {
    protected override string GetValueString()
    {
        return PlayerDataSaveManager.Instance.PlayerData.BestPlanetIndex.ToString(ConstValue.Number0Form);
    }
}
