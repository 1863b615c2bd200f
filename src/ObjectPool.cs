using System.Collections.Generic;
using UnityEngine;

public class ObjectPool : MonoBehaviour
{
    [SerializeField] PoolableObject prefab = null;

    Stack<PoolableObject> pushedObjects = new Stack<PoolableObject>();

    /// <summary>
    /// Reuses a pushed object when there is one, else makes a new one from the prefab.
    /// </summary>
    public PoolableObject Pop()
    {
        PoolableObject poolable = pushedObjects.Count > 0 ? pushedObjects.Pop() : Instantiate(prefab, transform);
        poolable.pool = this;
        poolable.gameObject.SetActive(true);
        return poolable;
    }

    public void Push(PoolableObject poolable)
    {
        poolable.gameObject.SetActive(false);
        pushedObjects.Push(poolable);
    }
}
