using UnityEngine;
using UnityEngine.UI;

public class AlertManager : MonoBehaviour
{
    static AlertManager instance;
    public static AlertManager Instance
    {
        get { return instance; }
    }

    [SerializeField] GameObject alertPanel = null;
    [SerializeField] Text alertText = null;

    void Awake()
    {
        if (instance)
        {
            DestroyImmediate(gameObject);
            return;
        }
        instance = this;
    }

    public void MsgAlert(string msg)
    {
        alertText.text = msg;
        alertPanel.SetActive(true);
    }
}
