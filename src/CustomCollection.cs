/*
 * Maps CustomItemType keys to nested TypeBasedCollection objects, so lookups can go two levels
 * deep. Each lookup scans the list in order and takes the first entry with a matching type. It
 * converts that entry's value with Convert.ChangeType and remembers the entry as the last
 * selection.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CustomCollection : TypeBasedCollection
{
    public List<CustomItemInfo> collection;

    private CustomItemInfo _lastSelectedItem;

    private void Start ()
    {
        
    }
	
	// Update is called once per frame
	private void Update ()
    {
        
    }

    /// <summary>
    /// Besides testing, this records the match, so a following GetLastSelectedItem returns it.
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

        // On a miss, logs and returns default(TItem), which is null for class types.
        Debug.LogError(this + " > can't find item of type " + type);
        return default(TItem);
    }

    /// <summary>
    /// Throws if no lookup has matched yet, as _lastSelectedItem is still null.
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
public class CustomItemInfo
{
    public CustomItemType type;
    public TypeBasedCollection item;

    public CustomItemInfo() { }
}
