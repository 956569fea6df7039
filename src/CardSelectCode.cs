/// <summary>
/// Whether a card in a list can be picked, and why not.
/// </summary>
public enum CardSelectCode
{
	CanSelect,
	Equiped,
	Lock,
	CantSelect
}
