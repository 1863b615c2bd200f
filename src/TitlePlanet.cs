/*
 * Writes the names entry at the swiper's current index into this object's Text, once in Awake and
 * again on each index change. names therefore needs an entry for every swiper index.
 */
using AlsaVo;
using UnityEngine;
using UnityEngine.UI;

public class TitlePlanet : MonoBehaviour
{
    private Text textTitle = null;
    public string[] names = { "Desert", "Earth", "Firo" };
    public SwiperWrapper swiperWrapper;

    private void Awake()
    {
        textTitle = GetComponent<Text>();

        swiperWrapper.OnChangeIndex += OnChanged;
        OnChanged();
    }

    private void OnDestroy()
    {
        swiperWrapper.OnChangeIndex -= OnChanged;
    }

    private void OnChanged()
    {
        textTitle.text = names[swiperWrapper.CurrentIndex];
    }
}
