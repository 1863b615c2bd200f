using UnityEngine;

public class PlayerDataSaveManager : MonoBehaviour
{
    static PlayerDataSaveManager instance;
    public static PlayerDataSaveManager Instance
    {
        get { return instance; }
    }

    PlayerData playerData = new PlayerData();
    public PlayerData PlayerData
    {
        get { return playerData; }
    }

    public bool IsLoadAll { get; private set; }

    void Awake()
    {
        if (instance)
        {
            DestroyImmediate(gameObject);
            return;
        }
        instance = this;
    }

    /// <summary>
    /// Reads each field from PlayerPrefs under its own name; IsCleanAds is kept as 0 or 1.
    /// </summary>
    void Start()
    {
        playerData.Coin = PlayerPrefs.GetInt(nameof(PlayerData.Coin), 0);
        playerData.Dia = PlayerPrefs.GetInt(nameof(PlayerData.Dia), 0);
        playerData.BestPlanetIndex = PlayerPrefs.GetInt(nameof(PlayerData.BestPlanetIndex), 0);
        playerData.CurrentPlanetIndex = PlayerPrefs.GetInt(nameof(PlayerData.CurrentPlanetIndex), 0);
        playerData.IsCleanAds = PlayerPrefs.GetInt(nameof(PlayerData.IsCleanAds), 0) == 1;
        IsLoadAll = true;
    }
}
