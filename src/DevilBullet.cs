/*
 * A thrown bullet that plays its Intro animation when shot. On every physics step in which it
 * overlaps an enemy, it reports the hit to its linked bullet and slows that enemy.
 */
using UnityEngine;

public class DevilBullet : ThrouableBullet
{
    [SerializeField] protected float slowRate = 0.1f;
    [SerializeField] protected float slowDuration = 3f;

    Animator anim;

    const string introTrig = "Intro";

    IngameEnemy hitUnit = null;
    Collider2D lastHitCol = null;

    void Awake()
    {
        anim = GetComponent<Animator>();
    }

    public override void ShootTo(Vector2 shootDir, Vector2 shootFrom)
    {
        anim.SetTrigger(introTrig);
        base.ShootTo(shootDir, shootFrom);
    }

    protected virtual void OnTriggerStay2D(Collider2D collision)
    {
        // A collider that is not an enemy leaves hitUnit null, so its next stay looks it up again.
        if (collision.Equals(lastHitCol) && hitUnit != null)
        {
            // When the collider is the same as on the previous step, the cached enemy is reused
            // and GetComponent is skipped. The slow is reapplied on each step with slowRate and
            // slowDuration.
            linkedIngameBullet.ColliderTrigger(hitUnit);
            hitUnit.Slow(slowRate, slowDuration);
        }
        else
        {
            hitUnit = collision.GetComponent<IngameEnemy>();
            if (hitUnit != null)
            {
                linkedIngameBullet.ColliderTrigger(hitUnit);
                hitUnit.Slow(slowRate, slowDuration);
            }
        }
        lastHitCol = collision;
    }
}
