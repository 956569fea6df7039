/// <summary>The character's cards were set on the server.</summary>
public delegate void CardSetEndDelegate();
