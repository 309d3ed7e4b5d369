/// <summary>
/// The power-up slots: the run's main power and the dog's two traits.
/// </summary>
public enum SlotType
{
	Main,
	Trait,
	TraitSecondary
}
