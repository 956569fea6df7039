using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CardListTests : GameTest
{
	static CardListParameter Card(int id, int level, int tap, CardSortPriority attribute = CardSortPriority.NONE)
	{
		var card = new CardListParameter { id = id, level = level, attribute = attribute };
		card.power.tap = tap;
		return card;
	}

	[Fact]
	public void SortPutsThePriorityGroupFirstThenOrdersEachGroup()
	{
		var data = new CardSetData { list = new List<CardListParameter> { Card(1, 5, 30), Card(2, 3, 10, CardSortPriority.TAP), Card(3, 9, 20), Card(4, 1, 40, CardSortPriority.TAP) } };
		data.Sort(CardSortPriority.NONE, CardSortParameter.LEVEL, SORT_TURN.ASCENDING);
		Assert.Equal(new[] { 4, 2, 1, 3 }, data.list.Select(c => c.id));
		data.Sort(CardSortPriority.TAP, CardSortParameter.TAP, SORT_TURN.DESCENDING);
		Assert.Equal(new[] { 4, 2, 1, 3 }, data.list.Select(c => c.id));
		data.Sort(CardSortPriority.TAP, CardSortParameter.TAP, SORT_TURN.ASCENDING);
		Assert.Equal(new[] { 2, 4, 3, 1 }, data.list.Select(c => c.id));
		Assert.Equal(1, data.FindData(data.list[1]));
		Assert.Equal(-1, data.FindData(Card(2, 3, 10)));
	}
}
