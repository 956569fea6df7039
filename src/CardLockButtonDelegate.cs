/// <summary>The card's lock was set to value.</summary>
public delegate void CardLockButtonDelegate(CardListParameter card, bool value);
