/*
 * Holds the game's item assets in a persistent singleton. In the editor, OnValidate fills three
 * serialized lists once from Resources folders for weapons, treasures and roulette rewards. At
 * runtime, Awake turns those saved lists into per-ItemType dictionaries, which the lookup methods
 * read. Lookups go by item type and then by itemIndex, and the type queries hand back the stored
 * lists themselves.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataItemManager : MonoBehaviour
{
    static DataItemManager instance;
    public static DataItemManager Instance
    {
        get { return instance; }
    }

    /// <summary>
    /// 최초 1번만 개발 편의를 위해 인스펙터 스크립트 데이터를 읽어오는데 사용
    /// </summary>
    public bool IsNeedToReInputData = true;
    /// <summary>
    /// Resources paths use forward slashes on every platform.
    /// </summary>
    public string rootPath = "DataItem/";
    public string[] searchFolderNamesInResources = { "Tank", "MainGun", "Sub1", "Dron" };
    public string[] treasureItemsFolderNames = { "Coin", "Cash" };
    public string[] rouletteItemsFolderNames = { "Roulette" };
    /// <summary>
    /// Appended after each folder name, so the first weapon path is DataItem/Tank/.
    /// </summary>
    string lastPath = "/";

    public List<DataWeaponItem> weaponItems = new List<DataWeaponItem>();
    public List<DataItem> treasureItems = new List<DataItem>();
    public List<DataItem> rouletteRewardItems = new List<DataItem>();
    /// <summary>
    /// Unity does not serialize Dictionary fields, so these three start empty in every run and are
    /// filled only by InitItemDic.
    /// </summary>
    public Dictionary<ItemType, List<DataWeaponItem>> weaponItemDic = new Dictionary<ItemType, List<DataWeaponItem>>();
    public Dictionary<ItemType, List<DataItem>> treasureItemDic = new Dictionary<ItemType, List<DataItem>>();
    public Dictionary<ItemType, List<DataItem>> rouletteItemDic = new Dictionary<ItemType, List<DataItem>>();

    public bool IsInputAlready = false;

    private void Awake()
    {
        // A duplicate is destroyed and returns early, so it neither persists across scene loads
        // nor rebuilds the dictionaries.
        if (instance)
        {
            DestroyImmediate(gameObject);
            return;
        }
        else
        {
            instance = this;
        }
        DontDestroyOnLoad(gameObject);
        InitItemDic();
    }

    // 스크립트 작성, 수정 등에 이벤트 발생
    void OnValidate()
    {
        if (IsNeedToReInputData)
        {
            // IsInputAlready stops later validations from reloading, so the lists are scanned only
            // once until that flag is cleared in the Inspector.
            if (IsInputAlready == false)
            {
                InitDataItems();
                IsInputAlready = true;
            }
        }
    }

    void InitDataItems()
    {
        // Clearing first keeps a reload from doubling the entries.
        weaponItems.Clear();
        treasureItems.Clear();
        rouletteRewardItems.Clear();

        // 무기
        for (int i = 0; i < searchFolderNamesInResources.Length; i++)
        {
            // An empty or missing folder yields an empty array and adds nothing.
            var load = Resources.LoadAll<DataWeaponItem>(rootPath + searchFolderNamesInResources[i] + lastPath);
            foreach (var item in load)
            {
                weaponItems.Add(item);
            }
        }

        // 재물들
        for (int i = 0; i < treasureItemsFolderNames.Length; i++)
        {
            var load = Resources.LoadAll<DataItem>(rootPath + treasureItemsFolderNames[i] + lastPath);
            foreach (var item in load)
            {
                treasureItems.Add(item);
            }
        }

        // 룰렛 보상들
        for (int i = 0; i < rouletteItemsFolderNames.Length; i++)
        {
            var load = Resources.LoadAll<DataItem>(rootPath + rouletteItemsFolderNames[i] + lastPath);
            foreach (var item in load)
            {
                rouletteRewardItems.Add(item);
            }
        }
    }

    /// <summary>
    /// Builds the type lookups from the serialized lists.
    /// </summary>
    void InitItemDic()
    {
        // Must run after the serialized lists are populated. Awake calls it once, so items added
        // to the lists later are not in the lookups.
        for (int i = 0; i < weaponItems.Count; i++)
        {
            AddWeaponDataItemIntoDic(weaponItems[i]);
        }

        for (int i = 0; i < treasureItems.Count; i++)
        {
            AddTreasureDataItemIntoDic(treasureItems[i]);
        }

        for (int i = 0; i < rouletteRewardItems.Count; i++)
        {
            AddRouletteDataItemIntoDic(rouletteRewardItems[i]);
        }
    }

    void AddWeaponDataItemIntoDic(DataWeaponItem dataItem)
    {
        ItemType itemType = dataItem.itemType;
        // The list for a type is created with its first item. An item already in that list is
        // skipped, so a duplicate list entry appears once per type.
        if (weaponItemDic.ContainsKey(itemType) == false)
        {
            weaponItemDic.Add(itemType, new List<DataWeaponItem>());
        }

        if (weaponItemDic[itemType].Contains(dataItem) == false)
        {
            weaponItemDic[itemType].Add(dataItem);
        }
    }

    void AddTreasureDataItemIntoDic(DataItem dataItem)
    {
        ItemType itemType = dataItem.itemType;

        if (treasureItemDic.ContainsKey(itemType) == false)
        {
            treasureItemDic.Add(itemType, new List<DataItem>());
        }

        if (treasureItemDic[itemType].Contains(dataItem) == false)
        {
            treasureItemDic[itemType].Add(dataItem);
        }
    }

    void AddRouletteDataItemIntoDic(DataItem dataItem)
    {
        ItemType itemType = dataItem.itemType;

        if (rouletteItemDic.ContainsKey(itemType) == false)
        {
            rouletteItemDic.Add(itemType, new List<DataItem>());
        }

        if (rouletteItemDic[itemType].Contains(dataItem) == false)
        {
            rouletteItemDic[itemType].Add(dataItem);
        }
    }

    public DataWeaponItem GetWeaponDataItemByTypeAndIndex(ItemType itemType, int index)
    {
        if (weaponItemDic.ContainsKey(itemType) == false)
        {
            return null;
        }

        DataWeaponItem getItem = null;

        // A linear scan of that type's list: the first item whose itemIndex equals index wins.
        // Null comes back when the type or the index is absent.
        for(int i = 0; i < weaponItemDic[itemType].Count; i++)
        {
            getItem = weaponItemDic[itemType][i];
            if (getItem.itemIndex.Equals(index))
            {
                return getItem;
            }
        }

        return null;
    }

    public DataItem GetTreasureItemDataByTypeAndIndex(ItemType itemType, int index)
    {
        if (treasureItemDic.ContainsKey(itemType) == false)
        {
            return null;
        }

        DataItem getItem = null;
        for (int i = 0; i < treasureItemDic[itemType].Count; i++)
        {
            getItem = treasureItemDic[itemType][i];
            if (getItem.itemIndex.Equals(index))
            {
                return getItem;
            }
        }

        return null;
    }

    public List<DataWeaponItem> GetWeaponItemByType(ItemType itemType)
    {
        if (weaponItemDic.ContainsKey(itemType) == false)
        {
            return null;
        }

        // Returns the stored list itself, so changes a caller makes to it alter the manager's
        // data. Null, not an empty list, means the type is unknown.
        return weaponItemDic[itemType];
    }

    public List<DataItem> GetTreasureItemByType(ItemType itemType)
    {
        if (treasureItemDic.ContainsKey(itemType) == false)
        {
            return null;
        }

        return treasureItemDic[itemType];
    }

    public List<DataItem> GetRouletteItemByType(ItemType itemType)
    {
        if (rouletteItemDic.ContainsKey(itemType) == false)
        {
            return null;
        }

        return rouletteItemDic[itemType];
    }

    public List<DataItem> GetAllRouletteItems()
    {
        // Returns the serialized list itself rather than the per-type dictionary.
        return rouletteRewardItems;
    }

    public int ObtainWeaponKindAmount
    {
        get
        {
            // Counts owned items (isHave) across all types. Because the dictionary skips
            // duplicates, an item listed twice counts once.
            int count = 0;
            foreach (KeyValuePair<ItemType, List<DataWeaponItem>> keyValue in weaponItemDic)
            {
                List<DataWeaponItem> ds = weaponItemDic[keyValue.Key];
                for (int i = 0; i < ds.Count; i++)
                {
                    if (ds[i].isHave)
                    {
                        count++;
                    }
                }
            }
            return count;
        }
    }
}
