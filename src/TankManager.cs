using UnityEngine;

public class TankManager : MonoBehaviour
{
    static TankManager instance;
    public static TankManager Instance
    {
        get { return instance; }
    }

    PlayerData Data
    {
        get { return PlayerDataSaveManager.Instance.PlayerData; }
    }

    public int Coin { get { return Data.Coin; } }
    public int Dia { get { return Data.Dia; } }
    public int CurrentPlanetIndex { get { return Data.CurrentPlanetIndex; } }
    public int BestPlanetIndex { get { return Data.BestPlanetIndex; } }

    void Awake()
    {
        if (instance)
        {
            DestroyImmediate(gameObject);
            return;
        }
        instance = this;
    }
}
