/*
 * Adds the experienced-explorer coin bonus, then hands over to a new, already initialized
 * SaveScoreState, which UpdateState returns.
 */
using Soomla.Levelup;
using UnityEngine;

public class ExpiriencedExplorerState : LevelState
{
	

	public ExpiriencedExplorerState ( GameManager gameManager) : base(gameManager)
	{

	}

	public override void Initialize()
	{
		TryAddBonus();
		_state = new SaveScoreState(_gameManager);
		_state.Initialize();

	}

	private void TryAddBonus()
	{
		int collectedCoins = (int) ScoreManager.GetCurrentScoreByType(ScoreType.CommonCollectable);

		int totalCoins = _gameManager.spawnManagersCollection.GetItem<GameObject>(CustomItemType.Coin).GetComponent<CoinManager>().TotalCoins;

		int bonus = Config.EXPERIENCED_EXPLORER_BONUS;

		// The bonus is capped at the coins left uncollected, so with 50 total and 48 collected it
		// is at most 2.
		bonus = Mathf.Clamp(bonus, 0, totalCoins - collectedCoins);
		
		ScoreManager.AddBonus(ScoreType.CommonCollectable, ScoreType.ExpiriencedExplorerBonus, bonus);


	}



	public override LevelState UpdateState(GameManager input)
	{
		return _state;
	}

	protected override void Dispose()
	{
		
	}
}
