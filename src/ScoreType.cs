public enum ScoreType
{
	CommonCollectable,
	RareCollectable,
	PowerUpUse,
	Revive,
	ExpiriencedExplorerBonus,
	HustlerBonus
}
