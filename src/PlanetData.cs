/*
 * Asset holding one planet's name, sprite and stage progress, and whether its entry should show
 * the wait-for-update state.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Data/PlanetData")]
[System.Serializable]
public class PlanetData : ScriptableObject {

    public int Index;
    public string PlanetName = "EARTH";
    public int LastStage = 20;
    public int CurrentBestStage;
    public Sprite PlanetSprite;

    public bool IsNeedToWaitUpdate = true;
}
