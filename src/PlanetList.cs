/*
 * Swiper entry showing a planet sprite with a lock overlay. IsLocked reads the overlay's
 * activeInHierarchy, so it is also false while any parent is inactive.
 */
using AlsaVo;
using UnityEngine;
using UnityEngine.UI;

public class PlanetList : SwiperList
{
    [SerializeField]
    private Image planetImg;

    [SerializeField]
    private GameObject lockObj;
    public bool IsLocked => lockObj.activeInHierarchy;


    public void SetLock(bool IsLocked)
    {
        lockObj.SetActive(IsLocked);
    }

    public void SetPlanetSprite(Sprite planetSprite) {
        planetImg.sprite = planetSprite;
    }
}
