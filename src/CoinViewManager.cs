/*
 * Keeps one scene instance that pushes the player's coin and diamond totals to its assigned
 * viewers. It does this once saved data has finished loading, and again whenever UpdateCoinViews
 * or UpdateDiaViews is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoinViewManager : MonoBehaviour
{
    static CoinViewManager instance;
    public static CoinViewManager Instance
    {
        get
        {
            return instance;
        }
    }

    [SerializeField] CoinView[] coinViewers = null;
    [SerializeField] CoinView[] diaViewers = null;

    void Awake()
    {
        // A second copy is destroyed at once, so Instance keeps pointing at the first.
        if (instance)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            instance = this;
        }
    }

    IEnumerator Start()
    {
        // Waits frame by frame until all player data is loaded, so the totals read from
        // TankManager are ready before they are shown.
        yield return new WaitUntil(() =>
        {
            return PlayerDataSaveManager.Instance.IsLoadAll;
        });
        UpdateCoinViews(TankManager.Instance.Coin);
        UpdateDiaViews(TankManager.Instance.Dia);
    }

    public void UpdateCoinViews(int coin)
    {
        if (coinViewers == null)
        {
            return;
        }

        for (int i = 0; i < coinViewers.Length; i++)
        {
            // Inactive viewers are skipped and keep their old number until a later update reaches
            // them while active.
            if (coinViewers[i].gameObject.activeInHierarchy == false)
            {
                continue;
            }

            coinViewers[i].SetCoinView(coin, 19);
        }
    }

    public void UpdateDiaViews(int dia)
    {
        if (diaViewers == null)
        {
            return;
        }

        for (int i = 0; i < diaViewers.Length; i++)
        {
            if (diaViewers[i].gameObject.activeInHierarchy == false)
            {
                continue;
            }

            diaViewers[i].SetCoinView(dia, 17);
        }
    }
}
