/*
 * Data records stored through the memory data system. One links a character to a deck. The other
 * holds a card list for updating that link, plus a callback for when the update ends.
 */
using System.Collections.Generic;
using UnityEngine;
using com.solvedex.harvest;

//キャラと編成デッキの関連付け情報
public class CharacterToCardSet : com.solvedex.IMemoryData
{
    public int characterID;
    public int deckID;
}

//キャラと編成デッキの関連付け情報更新用API
public class CardSetToCharacterCardSettingUpdateApiController : com.solvedex.IMemoryData
{
    public List<CardListParameter> list;
    public int characterID;
    public int deckID;
    /// <summary>
    /// Called when the card-set update finishes.
    /// </summary>
    public CardSetEndDelegate cardSetEndDelegate;
}
