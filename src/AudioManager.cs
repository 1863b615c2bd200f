using UnityEngine;

public class AudioManager : MonoBehaviour
{
    static AudioManager instance;
    public static AudioManager Instance
    {
        get { return instance; }
    }

    /// <summary>
    /// One source a mute key: 0 music, 1 effects.
    /// </summary>
    [SerializeField] AudioSource[] audioSources = null;

    public bool isAllLoad = false;

    void Awake()
    {
        if (instance)
        {
            DestroyImmediate(gameObject);
            return;
        }
        instance = this;
    }

    void Start()
    {
        isAllLoad = true;
    }

    public void SetMuteWithKey(int key, bool isMute)
    {
        audioSources[key].mute = isMute;
    }
}
