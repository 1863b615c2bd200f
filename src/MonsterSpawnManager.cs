using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MonsterSpawnManager : MonoBehaviour
{
    static MonsterSpawnManager instance;
    public static MonsterSpawnManager Instance
    {
        get { return instance; }
    }

    public List<IngameEnemy> ingameEnemies = new List<IngameEnemy>();

    [SerializeField] ObjectPool warningMarkPool = null;
    [SerializeField] float warningTime = 2f;

    void Awake()
    {
        if (instance)
        {
            DestroyImmediate(gameObject);
            return;
        }
        instance = this;
    }

    /// <summary>
    /// Shows a mark at the position, turned to the direction; it goes back to its pool after the
    /// warning.
    /// </summary>
    public void ShowWarningMark(Vector3 pos, Vector3 dir, Color color)
    {
        EffectController mark = warningMarkPool.Pop() as EffectController;
        mark.SetPosition(pos);
        mark.LookAt(dir);
        mark.GetComponent<SpriteRenderer>().color = color;
        StartCoroutine(IePushWarningMark(mark));
    }

    IEnumerator IePushWarningMark(EffectController mark)
    {
        yield return new WaitForSeconds(warningTime);
        mark.PushItSelf();
    }
}
