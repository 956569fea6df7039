/// <summary>The card list's scroll window moved.</summary>
public delegate void CardScrollDelegate(LoadScrollView loadScrollView);
