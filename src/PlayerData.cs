[System.Serializable]
public class PlayerData
{
    public int Coin;
    public int Dia;
    public int BestPlanetIndex;
    public int CurrentPlanetIndex;
    public bool IsCleanAds;
}
