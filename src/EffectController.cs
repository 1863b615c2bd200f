/*
 * A pooled effect object that caches its own Transform and exposes position, scale, facing and
 * parent setters for whoever spawns it.
 */
using UnityEngine;

public class EffectController : PoolableObject
{
    // 재사용 데이터
    [SerializeField] Transform transform = null;
    public int effectIndex = 0;

    void OnValidate()
    {
        if (transform == null)
        {
            transform = GetComponent<Transform>();
        }
    }

    void Awake()
    {
        if (transform == null)
        {
            transform = GetComponent<Transform>();
        }
    }

    public void PushItSelf()
    {
        // Unparents before Push so the effect stops following its former parent.
        SetParent(null);
        Push();
    }

    public void SetPosition(Vector3 pos)
    {
        transform.position = pos;
    }

    public void SetLocalPosition(Vector3 pos)
    {
        transform.localPosition = pos;
    }

    public void SetScale(Vector3 scaleV)
    {
        transform.localScale = scaleV;
    }

    public void LookAt(Vector3 up)
    {
        // Rotates the effect so its local up axis points along the given vector.
        transform.up = up;
    }

    public void SetParent(Transform trs)
    {
        transform.SetParent(trs);
    }

}
