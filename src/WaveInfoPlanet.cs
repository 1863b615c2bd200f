/*
 * Writes the names entry at the swiper's current index into textTitle, once in Awake and on each
 * index change. Awake sets textTitle from the Text on this GameObject, replacing any serialized
 * value.
 */
using AlsaVo;
using UnityEngine;
using UnityEngine.UI;

public class WaveInfoPlanet : MonoBehaviour
{
    [SerializeField]
    private Text textTitle = null;

    public string[] names = { "5/20", "LOCKED", "LOCKED", "LOCKED", "LOCKED"};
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
