/*
 * Stores a mute flag in PlayerPrefs under a key built from muteKey. It applies the flag to
 * AudioManager once that manager exists and has finished loading, then shows the on or off icon to
 * match. Each request runs as a coroutine, and a newer request cancels the pending one, so only
 * the latest value is applied.
 */
using UnityEngine;
using UnityEngine.UI;
public class MuteControl : MonoBehaviour
{
    [SerializeField]
    private GameObject soundOnObj = null;

    [SerializeField]
    private GameObject soundOffObj = null;

    [SerializeField]
    private int muteKey = 0;

    private Coroutine setMuteCor = null;

    private void OnEnable() {
        SetSoundsMute(IsMute);
    }

    public bool IsMute
    {
        get {
            // For example, muteKey 0 reads key "0". A missing key defaults to 0, meaning not
            // muted.
            return PlayerPrefs.GetInt(muteKey.ToString(), 0) == 1;
        }

        set {
            PlayerPrefs.SetInt(muteKey.ToString(), value ? 1 : 0);
        }
    }

    public void UpdateUI()
    {
        soundOnObj.SetActive(!IsMute);
        soundOffObj.SetActive(IsMute);
    }

    // Wait for audiomgr active.
    public void SetSoundsMute(bool isMute)
    {
        if(setMuteCor != null) {
            StopCoroutine(setMuteCor);
        }

        setMuteCor = StartCoroutine(IeSetSoundMute(isMute));
    }

    private System.Collections.IEnumerator IeSetSoundMute(bool isMute) {
        yield return new WaitUntil(() => AudioManager.Instance);
        yield return new WaitUntil(() => AudioManager.Instance.isAllLoad);

        IsMute = isMute;
        AudioManager.Instance.SetMuteWithKey(muteKey, isMute);
        UpdateUI();

        setMuteCor = null;
    }

    public void OnClickBtn()
    {
        SetSoundsMute(!IsMute);
    }
}
