using UnityEngine;

public class NewInGameUIManager : MonoBehaviour
{
    static NewInGameUIManager instance;
    public static NewInGameUIManager Instance
    {
        get { return instance; }
    }

    public WarningBackGroup warningBackGroup = null;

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
