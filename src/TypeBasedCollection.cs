/*
 * Base for MonoBehaviour collections keyed by CustomItemType, where the caller picks TItem, the
 * type each stored item is returned as.
 */
using UnityEngine;

public abstract class TypeBasedCollection : MonoBehaviour
{
    public abstract bool ContainsItem<TItem>(CustomItemType type);
    public abstract TItem GetItem<TItem>(CustomItemType type);
    public abstract TItem GetLastSelectedItem<TItem>();
    
    public abstract int Count();
}
