/*
 * Declares the deck and guest records a stage response can carry, and UserScore, which groups six
 * deck slots. DeckData and GuestData hold their values as strings, apart from the disabled flag
 * and GuestData.friend_point. None of the numbered or After subclasses adds members; each only
 * gives its slot a distinct type. StageConfirmDeck1 to StageConfirmDeck6 share one shape: a list
 * of deck rows, one guest, a list of after rows and one after guest.
 */
using System;
using System.Collections.Generic;
using api.response.data;

namespace api.response.data
{
	/// <summary>
	/// One deck row; StageEnd holds a single DeckData, while the StageConfirmDeck types hold lists
	/// of them.
	/// </summary>
	public class DeckData
	{
		public DeckData()
		{
		}

		/// <summary>
		/// Ids, stats and times are strings, so any arithmetic on hp or the score_power values
		/// needs the caller to parse them.
		/// </summary>
		public string user_deck_id
		{
			get;
			set;
		}

		public string user_id
		{
			get;
			set;
		}

		public string deck_no
		{
			get;
			set;
		}

		public string character_id
		{
			get;
			set;
		}

		public string position
		{
			get;
			set;
		}

		public string hp
		{
			get;
			set;
		}

		public string score_power_tap
		{
			get;
			set;
		}

		public string score_power_swip
		{
			get;
			set;
		}

		public string score_power_put
		{
			get;
			set;
		}

		public string score_power_sus
		{
			get;
			set;
		}

		public string leader_skill_id
		{
			get;
			set;
		}

		public string create_time
		{
			get;
			set;
		}

		public string update_time
		{
			get;
			set;
		}

		/// <summary>
		/// A Boolean that defaults to false, unlike the string members, which default to null.
		/// </summary>
		public Boolean disabled
		{
			get;
			set;
		}
	}

	/// <summary>
	/// The guest slot's record: DeckData's stat fields plus user_name, card_id, leader_skill_text
	/// and friend_point, without deck_no or position.
	/// </summary>
	public class GuestData
	{
		public GuestData()
		{
		}

		public string user_leader_deck_id
		{
			get;
			set;
		}

		public string user_id
		{
			get;
			set;
		}

		public string user_name
		{
			get;
			set;
		}

		public string character_id
		{
			get;
			set;
		}

		public string card_id
		{
			get;
			set;
		}

		public string hp
		{
			get;
			set;
		}

		public string score_power_tap
		{
			get;
			set;
		}

		public string score_power_swip
		{
			get;
			set;
		}

		public string score_power_put
		{
			get;
			set;
		}

		public string score_power_sus
		{
			get;
			set;
		}

		public string leader_skill_id
		{
			get;
			set;
		}

		public string leader_skill_text
		{
			get;
			set;
		}

		public string create_time
		{
			get;
			set;
		}

		public string update_time
		{
			get;
			set;
		}

		public Boolean disabled
		{
			get;
			set;
		}

		/// <summary>
		/// The one int in GuestData; every other member except disabled is a string.
		/// </summary>
		public int friend_point
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Slot 1 uses the base types directly, while slots 2 to 6 use the numbered subclasses below.
	/// </summary>
	public class StageConfirmDeck1
	{
		public StageConfirmDeck1()
		{
		}

		public List<DeckData> deck_data
		{
			get;
			set;
		}

		public GuestData guest_data
		{
			get;
			set;
		}

		public List<AfterDeckData> after_deck_data
		{
			get;
			set;
		}

		public AfterGuestData after_guest_data
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Same members as StageConfirmDeck1, typed with the 2 variants.
	/// </summary>
	public class StageConfirmDeck2
	{
		public StageConfirmDeck2()
		{
		}

		public List<DeckData2> deck_data
		{
			get;
			set;
		}

		public GuestData2 guest_data
		{
			get;
			set;
		}

		public List<AfterDeckData2> after_deck_data
		{
			get;
			set;
		}

		public AfterGuestData2 after_guest_data
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Same shape, typed with the 3 variants.
	/// </summary>
	public class StageConfirmDeck3
	{
		public StageConfirmDeck3()
		{
		}

		public List<DeckData3> deck_data
		{
			get;
			set;
		}

		public GuestData3 guest_data
		{
			get;
			set;
		}

		public List<AfterDeckData3> after_deck_data
		{
			get;
			set;
		}

		public AfterGuestData3 after_guest_data
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Same shape, typed with the 4 variants.
	/// </summary>
	public class StageConfirmDeck4
	{
		public StageConfirmDeck4()
		{
		}

		public List<DeckData4> deck_data
		{
			get;
			set;
		}

		public GuestData4 guest_data
		{
			get;
			set;
		}

		public List<AfterDeckData4> after_deck_data
		{
			get;
			set;
		}

		public AfterGuestData4 after_guest_data
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Same shape, typed with the 5 variants.
	/// </summary>
	public class StageConfirmDeck5
	{
		public StageConfirmDeck5()
		{
		}

		public List<DeckData5> deck_data
		{
			get;
			set;
		}

		public GuestData5 guest_data
		{
			get;
			set;
		}

		public List<AfterDeckData5> after_deck_data
		{
			get;
			set;
		}

		public AfterGuestData5 after_guest_data
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Same shape, typed with the 6 variants.
	/// </summary>
	public class StageConfirmDeck6
	{
		public StageConfirmDeck6()
		{
		}

		public List<DeckData6> deck_data
		{
			get;
			set;
		}

		public GuestData6 guest_data
		{
			get;
			set;
		}

		public List<AfterDeckData6> after_deck_data
		{
			get;
			set;
		}

		public AfterGuestData6 after_guest_data
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Adds nothing to DeckData; DeckData2 to DeckData6 exist only as slot-specific types.
	/// </summary>
	public class DeckData2 : DeckData
	{
		public DeckData2()
		{
		}
	}

	public class DeckData3 : DeckData
	{
		public DeckData3()
		{
		}
	}

	public class DeckData4 : DeckData
	{
		public DeckData4()
		{
		}
	}

	public class DeckData5 : DeckData
	{
		public DeckData5()
		{
		}
	}

	public class DeckData6 : DeckData
	{
		public DeckData6()
		{
		}
	}

	/// <summary>
	/// An after row is a DeckData; AfterDeckData2 to AfterDeckData6 derive from AfterDeckData, not
	/// from the matching DeckDataN.
	/// </summary>
	public class AfterDeckData : DeckData
	{
		public AfterDeckData()
		{
		}
	}

	public class AfterDeckData2 : AfterDeckData
	{
		public AfterDeckData2()
		{
		}
	}

	public class AfterDeckData3 : AfterDeckData
	{
		public AfterDeckData3()
		{
		}
	}

	public class AfterDeckData4 : AfterDeckData
	{
		public AfterDeckData4()
		{
		}
	}

	public class AfterDeckData5 : AfterDeckData
	{
		public AfterDeckData5()
		{
		}
	}

	public class AfterDeckData6 : AfterDeckData
	{
		public AfterDeckData6()
		{
		}
	}

	/// <summary>
	/// GuestData2 to GuestData6 add no members to GuestData.
	/// </summary>
	public class GuestData2 : GuestData
	{
		public GuestData2()
		{
		}
	}

	public class GuestData3 : GuestData
	{
		public GuestData3()
		{
		}
	}

	public class GuestData4 : GuestData
	{
		public GuestData4()
		{
		}
	}

	public class GuestData5 : GuestData
	{
		public GuestData5()
		{
		}
	}

	public class GuestData6 : GuestData
	{
		public GuestData6()
		{
		}
	}

	/// <summary>
	/// AfterGuestData derives from GuestData, and AfterGuestData2 to AfterGuestData6 derive from
	/// AfterGuestData, again without new members.
	/// </summary>
	public class AfterGuestData : GuestData
	{
		public AfterGuestData()
		{
		}
	}

	public class AfterGuestData2 : AfterGuestData
	{
		public AfterGuestData2()
		{
		}
	}

	public class AfterGuestData3 : AfterGuestData
	{
		public AfterGuestData3()
		{
		}
	}

	public class AfterGuestData4 : AfterGuestData
	{
		public AfterGuestData4()
		{
		}
	}

	public class AfterGuestData5 : AfterGuestData
	{
		public AfterGuestData5()
		{
		}
	}

	public class AfterGuestData6 : AfterGuestData
	{
		public AfterGuestData6()
		{
		}
	}

	/// <summary>
	/// Implements IMemoryData like StageContinueParams; each deck_N property holds the
	/// StageConfirmDeckN of the same number, and all are null until assigned.
	/// </summary>
	public class UserScore : IMemoryData
	{
		public UserScore()
		{
		}

		public StageConfirmDeck1 deck_1
		{
			get;
			set;
		}

		public StageConfirmDeck2 deck_2
		{
			get;
			set;
		}

		public StageConfirmDeck3 deck_3
		{
			get;
			set;
		}

		public StageConfirmDeck4 deck_4
		{
			get;
			set;
		}

		public StageConfirmDeck5 deck_5
		{
			get;
			set;
		}

		public StageConfirmDeck6 deck_6
		{
			get;
			set;
		}
	}
}
