/// <summary>The card list's order or look changed.</summary>
public delegate void CardResetDelegate();
