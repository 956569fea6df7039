using com.solvedex.harvest;
using UnityEngine;

/// <summary>
/// The formation screen: the arrows and flicks rotate the centred deck, a tap on a character puts
/// it into or takes it out of that deck, Decide saves its line-up on the server.
/// </summary>
public class FormationController : BasePanelController
{
	public const int DECK_NUM = 5;
	public const int DECK_CHARACTER_NUM = 3;

	/// <summary>Deck row i shows deck (i + debug_start_center) % DECK_NUM.</summary>
	public int debug_start_center = 2;

	private FormationPanel panel;
	private FormationData data;
	private int currentDeck;
	private TouchScreenKeyboard keyboard;

	protected override void Init()
	{
		panel = GetComponent<FormationPanel>();
		panel.Init(this);
		inited = true;
	}

	protected override void OpenPanel()
	{
		data = NewData();
		currentDeck = 0;
		panel.SetPanelData();
		panel.SetCenter(DeckRow(currentDeck));
	}

	private FormationData NewData()
	{
		return new FormationData(GameManager.Instance.userData, SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<ResponseStartupParams>().mst_leader_skill);
	}

	private void Update()
	{
		if (keyboard != null && keyboard.done)
		{
			data.deck[currentDeck].name = keyboard.text;
			keyboard = null;
			panel.ReadDeckData();
		}
	}

	public FormationData GetData()
	{
		return data;
	}

	public int GetCurrentDeck()
	{
		return currentDeck;
	}

	public void SetFlugChange(bool change)
	{
	}

	public bool GetTutorial()
	{
		return !GameManager.Instance.isTutorialFinished();
	}

	public void SetUIPanelDeckScroll(UIPanel deckScroll)
	{
	}

	/// <summary>The grid column of the n-th (from 1) character that can still join the current deck: where the tutorial's finger points.</summary>
	public int GetTutorialPosition(int n)
	{
		for (int i = 0; i < FormationPanel.CHARACTER_NUM; i++)
		{
			if (data.enableCharacter[i] && System.Array.IndexOf(data.deck[currentDeck].characterID, i + 1) < 0 && --n == 0)
			{
				return i;
			}
		}
		return 0;
	}

	private int DeckRow(int deckID)
	{
		return (deckID - debug_start_center + DECK_NUM) % DECK_NUM;
	}

	public void RotateDeck(int direction)
	{
		currentDeck = (currentDeck + direction + DECK_NUM) % DECK_NUM;
		panel.SetCenter(DeckRow(currentDeck));
		panel.ReadDeckData();
	}

	/// <summary>A flick to the left shows the next deck, to the right the one before.</summary>
	public void GridFlick(int x, int y)
	{
		if (x != 0)
		{
			RotateDeck(-x);
		}
	}

	/// <summary>Takes the character out of the current deck, or puts it at the first empty position.</summary>
	public void SelectCharacter(int characterID)
	{
		int[] members = data.deck[currentDeck].characterID;
		int position = System.Array.IndexOf(members, characterID);
		if (position >= 0)
		{
			members[position] = 0;
		}
		else
		{
			position = System.Array.IndexOf(members, 0);
			if (position < 0)
			{
				return;
			}
			members[position] = characterID;
		}
		ChangeDeck();
	}

	/// <summary>Empties a position of the deck in that row, when it is the current deck.</summary>
	public void RemoveCharacter(int deckRow, int position)
	{
		if ((deckRow + debug_start_center) % DECK_NUM != currentDeck)
		{
			return;
		}
		data.deck[currentDeck].characterID[position] = 0;
		ChangeDeck();
	}

	private void ChangeDeck()
	{
		data.CalcDeck(currentDeck);
		panel.ReadDeckData();
		// The tutorial goes on to Decide once the deck is full.
		if (GetTutorial() && System.Array.IndexOf(data.deck[currentDeck].characterID, 0) < 0)
		{
			panel.enableDecideButton();
			CommonUtil.FingerDisable(panel.GetFingerPanel());
		}
	}

	public void OnClickDecideButton()
	{
		FormationToSetDeckApiController send = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<FormationToSetDeckApiController>();
		send.deckNo = currentDeck + 1;
		send.characterIDs = (int[])data.deck[currentDeck].characterID.Clone();
		send.callback = OnDecided;
		new SetDeckApiController().Send();
	}

	/// <summary>The decks are read again from the user's data, which now holds the server's.</summary>
	private void OnDecided()
	{
		string[] names = System.Array.ConvertAll(data.deck, d => d.name);
		data = NewData();
		for (int i = 0; i < DECK_NUM; i++)
		{
			data.deck[i].name = names[i];
		}
		panel.ReadDeckData();
	}

	public void OnClickFormationNameButton()
	{
		keyboard = TouchScreenKeyboard.Open(data.deck[currentDeck].name, TouchScreenKeyboardType.Default);
	}

	public void OnClickBackButton()
	{
		SingletonMonoBehaviour<PanelManager>.Instance.Close<FormationController>();
	}

	public void OnClickMenuButton()
	{
		SingletonMonoBehaviour<SceneManager>.Instance.Load(SceneManager.Scene.HomeScene);
	}
}
