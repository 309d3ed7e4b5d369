/*
 * Same lookup scheme as CustomCollection, but each type key maps to a prefab GameObject.
 * PrebuildState uses these lists for spawn managers and for each world's spawnable prefabs.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Object = UnityEngine.Object;

public class CustomPrefabCollection : TypeBasedCollection
{
    public List<PrefabItemInfo> collection;
    
    private PrefabItemInfo _lastSelectedItem;

    /// <summary>
    /// Matching by type also sets the last selected entry; duplicate types resolve to the first in
    /// list order.
    /// </summary>
    public override bool ContainsItem<TItem>(CustomItemType type)
    {
        foreach (var item in collection)
        {
            if (item.type == type)
            {
                var result = (TItem)System.Convert.ChangeType(item.item, typeof(TItem));
                _lastSelectedItem = item;
                return true;
            }
        }

        return false;
    }

    public override TItem GetItem<TItem>(CustomItemType type)
    {
        foreach (var item in collection)
        {
            if (item.type == type)
            {
                var result = (TItem)System.Convert.ChangeType(item.item, typeof(TItem));
                _lastSelectedItem = item;
                return result;
            }
        }

        // A missing type is logged and yields null.
        Debug.LogError(this + " > can't find item of type " + type);
        return default(TItem);
    }

    /// <summary>
    /// Requires an earlier successful match.
    /// </summary>
    public override TItem GetLastSelectedItem<TItem>()
    {
        var result = (TItem)System.Convert.ChangeType(_lastSelectedItem.item, typeof(TItem));
        return result;
    }

    public override int Count()
    {
        return collection.Count;
    }
}

[Serializable]
public class PrefabItemInfo
{
    public CustomItemType type;
    public GameObject item;

    public PrefabItemInfo() { }
}
