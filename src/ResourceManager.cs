using UnityEngine;

public class ResourceManager : MonoBehaviour
{
    static ResourceManager instance;
    public static ResourceManager Instance
    {
        get { return instance; }
    }

    /// <summary>
    /// Indexed by EPoolIndex.
    /// </summary>
    [SerializeField] ObjectPool[] pools = null;

    void Awake()
    {
        if (instance)
        {
            DestroyImmediate(gameObject);
            return;
        }
        instance = this;
    }

    public IngameEnemy GetEnemyFromPool(int index)
    {
        return pools[index].Pop() as IngameEnemy;
    }
}
