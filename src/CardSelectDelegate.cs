/// <summary>Whether the card can be picked in the list, and why not.</summary>
public delegate CardSelectCode CardSelectDelegate(CardListParameter card);
