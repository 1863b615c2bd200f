using UnityEngine;

public class DeviceManager : MonoBehaviour
{
    public static bool deviceIsIphoneX;
    // Start is called before the first frame update
    void Start()
    {
        // Always set to false when this starts, so it stays false unless other code changes it.
        deviceIsIphoneX = false;
    }

}
