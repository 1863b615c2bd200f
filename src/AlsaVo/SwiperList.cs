using UnityEngine;

namespace AlsaVo
{
    /// <summary>
    /// Base of an item that a SwiperWrapper pages through.
    /// </summary>
    public class SwiperList : MonoBehaviour
    {
    }
}
