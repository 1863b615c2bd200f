using UnityEngine;

public class ThrouableBullet : MonoBehaviour
{
    [SerializeField] protected IngameBullet linkedIngameBullet = null;
    [SerializeField] float speed = 5f;

    Vector3 shootDirection = Vector3.zero;

    public virtual void ShootTo(Vector2 shootDir, Vector2 shootFrom)
    {
        transform.position = shootFrom;
        shootDirection = shootDir.normalized;
    }

    void Update()
    {
        transform.position += shootDirection * speed * Time.deltaTime;
    }
}
