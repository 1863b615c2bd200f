using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One info row: its value text shows GetValueString() once the player data has loaded.
/// </summary>
public abstract class InfoList : MonoBehaviour
{
    [SerializeField] Text valueText = null;

    IEnumerator Start()
    {
        yield return new WaitUntil(() => PlayerDataSaveManager.Instance.IsLoadAll);
        valueText.text = GetValueString();
    }

    protected abstract string GetValueString();
}
