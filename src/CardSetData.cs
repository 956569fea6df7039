/*
 * Holds one character's deck: its identity, name, deck number, card list and chosen sort settings.
 * Sort reorders the card list in place in two steps. First it splits the cards into a group whose
 * attribute matches the sort priority and a group of all other cards. Then it selection-sorts each
 * group by one numeric card stat and writes the groups back, matching group first.
 */
using com.solvedex.harvest;
using System;
using System.Collections.Generic;
using UnityEngine;

public class CardSetData
{
    public CharacterID id;
    public string name;
    public int deckID;
    public CardSortPriority priority;
    public CardSortParameter parameter;
    public SORT_TURN turn;
    public List<CardListParameter> list;

    /// <summary>
    /// Gives the card's position in the current list order, or -1 if the card is not found.
    /// Positions change after every Sort because the list is rebuilt.
    /// </summary>
    public int FindData(CardListParameter data)
    {
        return list.IndexOf(data);
    }

    /// <summary>
    /// Sorts using the stored settings; the other overload takes the same three values as
    /// parameters, which shadow these fields.
    /// </summary>
    public void Sort()
    {
        Sort(priority, parameter, turn);
    }

    public void Sort(CardSortPriority priority, CardSortParameter parameter, SORT_TURN turn)
    {
        List<CardListParameter>[] sortedCard = new List<CardListParameter>[2] {
            new List<CardListParameter>(),
            new List<CardListParameter>()
        };

        foreach (CardListParameter l in list)
        {
            // A NONE priority puts every card into the first group, so the result is a single sort
            // over the whole list.
            if (priority == l.attribute || priority == CardSortPriority.NONE)
            {
                sortedCard[0].Add(l);
            }
            else
            {
                sortedCard[1].Add(l);
            }
        }

        list.Clear();


        for (int n = 0; n < 2; n++)
        {
            // Selection sort: each pass finds the best remaining card from i onward and swaps it
            // into slot i. The last slot needs no pass, and a group of 0 or 1 cards is left
            // untouched.
            for (int i = 0; i < sortedCard[n].Count - 1; i++)
            {
                int changeNum = -1;
                int tmp = 0;
                int res = 0;

                // The start value has to be beaten before any card is chosen. For ascending order
                // a card must be below 99999999; for descending order a card must be above 0.
                if (turn == SORT_TURN.ASCENDING)
                {
                    tmp = 99999999;
                }
                else
                {
                    tmp = 0;
                }

                for (int j = i; j < sortedCard[n].Count; j++)
                {
                    switch (parameter)
                    {
                        case CardSortParameter.TAP:
                            res = sortedCard[n][j].power.tap;
                            break;

                        case CardSortParameter.SUSPEND:
                            res = sortedCard[n][j].power.suspend;
                            break;

                        case CardSortParameter.SWIPE:
                            res = sortedCard[n][j].power.swipe;
                            break;

                        case CardSortParameter.INTEGRATE:
                            res = sortedCard[n][j].integrate;
                            break;

                        case CardSortParameter.LEVEL:
                            res = sortedCard[n][j].level;
                            break;

                        case CardSortParameter.RARELITY:
                            res = sortedCard[n][j].rarelity;
                            break;

                        case CardSortParameter.SKILLLEVEL:
                            res = sortedCard[n][j].skillLevel;
                            break;

                        case CardSortParameter.HP:
                            res = sortedCard[n][j].power.hp;
                            break;
                    }
                    if (turn == SORT_TURN.ASCENDING)
                    {
                        if (res < tmp)
                        {
                            tmp = res;
                            changeNum = j;
                        }
                    }
                    else
                    {
                        if (res > tmp)
                        {
                            tmp = res;
                            changeNum = j;
                        }
                    }
                }
                // When no card beats the start value, slot i stays as it is. For example, in a
                // descending sort where every remaining value is 0, no swap happens. Example of a
                // descending pass over [3,7,5]: i=0 picks 7 → [7,3,5]; i=1 picks 5 → [7,5,3].
                if (changeNum != -1)
                {
                    CardListParameter buff = sortedCard[n][i];
                    sortedCard[n][i] = sortedCard[n][changeNum];
                    sortedCard[n][changeNum] = buff;
                }
            }
        }

        // The first group (matching priority) is appended before the second, so priority cards
        // always lead the rebuilt list.
        for (int n = 0; n < 2; n++)
        {
            foreach (CardListParameter l in sortedCard[n])
            {
                list.Add(l);
            }
            sortedCard[n].Clear();
        }
    }
}
