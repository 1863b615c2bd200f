/*
 * Keeps one instance of this button by destroying later copies in Awake. Once player data has
 * loaded, it shows the button only when IsCleanAds is not set.
 */
using UnityEngine;

public class NoAdsBtn : MonoBehaviour
{
    private static NoAdsBtn instance = null;
    public static NoAdsBtn Instance {
        get {
            return instance;
        }
    }

    private void Awake() {
        // do not overlap instance.
        if(instance) {
            DestroyImmediate(gameObject);
            return;
        }

        instance = this;
    }

    private System.Collections.IEnumerator Start() {
        yield return new WaitUntil(()=> PlayerDataSaveManager.Instance.IsLoadAll);

        gameObject.SetActive(!PlayerDataSaveManager.Instance.PlayerData.IsCleanAds);
    }
}
