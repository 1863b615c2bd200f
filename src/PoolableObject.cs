using UnityEngine;

public class PoolableObject : MonoBehaviour
{
    /// <summary>
    /// The pool that popped this object, set by ObjectPool.Pop.
    /// </summary>
    public ObjectPool pool = null;

    public void Push()
    {
        pool.Push(this);
    }
}
