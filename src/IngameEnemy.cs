using UnityEngine;

public class IngameEnemy : PoolableObject
{
    [SerializeField] int hpByStage = 10;
    [SerializeField] float speed = 1f;

    int hp;
    Vector3 moveDirection = Vector3.zero;

    float slowRate = 1f;
    float slowTime = 0f;

    public void SetMoveDirection(Vector3 direction)
    {
        moveDirection = direction;
    }

    /// <summary>
    /// Full hp for the stage, and the normal speed.
    /// </summary>
    public void Init(int stage)
    {
        hp = hpByStage * stage;
        slowTime = 0f;
    }

    void Update()
    {
        float nowSpeed = speed;
        if (slowTime > 0f)
        {
            slowTime -= Time.deltaTime;
            nowSpeed *= slowRate;
        }
        transform.position += moveDirection * nowSpeed * Time.deltaTime;
    }

    /// <summary>
    /// Moves at rate times its speed for the given seconds.
    /// </summary>
    public void Slow(float rate, float duration)
    {
        slowRate = rate;
        slowTime = duration;
    }

    /// <summary>
    /// At no hp the enemy leaves the live enemies and goes back to its pool.
    /// </summary>
    public void Damage(int power)
    {
        hp -= power;
        if (hp <= 0)
        {
            MonsterSpawnManager.Instance.ingameEnemies.Remove(this);
            Push();
        }
    }
}
