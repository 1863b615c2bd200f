using UnityEngine;

public class IngameBullet : MonoBehaviour
{
    [SerializeField] int power = 10;

    public void ColliderTrigger(IngameEnemy enemy)
    {
        enemy.Damage(power);
    }
}
