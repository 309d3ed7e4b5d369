using System.Collections.Generic;
using DataTransfer;
using Soomla.Store;

/// <summary>
/// The goods: the equipped dog, and the power chosen for the coming levels (the temporary good),
/// which is whatever power was last selected.
/// </summary>
public class GoodsManager : IDataObserver
{
	private readonly List<GoodInfo> _goods;
	private string _temporaryGoodId;
	public string equippedGoodId;

	public GoodsManager(List<GoodInfo> goods, string equippedId)
	{
		_goods = goods;
		equippedGoodId = equippedId;
		DataRouter.SubscribeTo(DataType.PowerSelected, OnPowerSelected);
	}

	public GoodsManager Instance
	{
		get { return this; }
	}

	public GoodsManager avatarManager
	{
		get { return this; }
	}

	public string GetGoodId
	{
		get { return equippedGoodId; }
	}

	public GoodInfo GetGoodInfo
	{
		get { return GetItemById(equippedGoodId); }
	}

	public UnityEngine.GameObject GetGoodPrefab
	{
		get { return GetGoodInfo.prefab; }
	}

	public GoodInfo GetItemById(string id)
	{
		return _goods.Find(g => g.id == id);
	}

	public bool IsGoodExist(string id)
	{
		return GetItemById(id) != null;
	}

	public string GetTemporaryEquippedGoodID()
	{
		return _temporaryGoodId;
	}

	public void ResetTemporaryEquipGoodID()
	{
		_temporaryGoodId = null;
	}

	/// <summary>
	/// Asks the store and answers PurchaseSuccess or PurchaseFail with the good's id.
	/// </summary>
	public void BuyGood(string id)
	{
		DataRouter.SendData(StoreInventory.BuyItem(id) ? DataType.PurchaseSuccess : DataType.PurchaseFail, id);
	}

	private void OnPowerSelected()
	{
		_temporaryGoodId = DataRouter.GetData<string>(DataType.PowerSelected);
	}
}
