/*
 * Builds and refreshes the formation screen, where characters are placed into decks shown as
 * scrollable panels. Init finds child objects by name under Back/Menu and Back/Buttons, wires
 * their buttons to FormationController callbacks, and stores that controller in ctrl; every other
 * method uses ctrl, so Init must run first. SetPanelData rebuilds the character grid from a
 * prefab, sets up the labels, icons and input components of each deck panel, and then calls
 * ReadDeckData. ReadDeckData marks which grid characters the current deck uses and rewrites the
 * text and icons of each deck panel. Tutorial mode disables several inputs and shows a guide
 * dialog and a finger.
 */
using UnityEngine;

using com.solvedex.harvest;

public class FormationPanel : BasePanel {
	/// <summary>
	/// This is the number of grid entries SetPanelData creates. ReadDeckData walks the names
	/// Character (1) to Character (9) with its own literal bound, so the two must change together.
	/// </summary>
	public const int CHARACTER_NUM				= 9;
	/// <summary>
	/// Only Init sets this; every other method dereferences it, so calling them before Init throws.
	/// </summary>
	private FormationController ctrl;
	private GameObject goDecideButton;
    /// <summary>
    /// Only the tutorial path of SetPanelData assigns this; until then it stays null.
    /// </summary>
    private GameObject goFingerPanel;               //!< フィンガー移動用パネル

    /// <summary>
    /// When true, ReadDeckData skips its character-grid pass and leaves covers and position markers
    /// as they were, but it still refreshes the deck panels.
    /// </summary>
    private bool enableReadCharacter;

	/// <summary>
	/// Turns back on the decide button that Init disables in tutorial mode; Init must have found
	/// goDecideButton first.
	/// </summary>
	public void enableDecideButton()
	{
		goDecideButton.GetComponent<UIButton>().isEnabled = true;
	}
	//初期化
	public override void Init(BasePanelController controller)
	{
		// The cast throws if the controller passed in is not a FormationController.
		ctrl = ( FormationController )controller;
		//専用の初期化処理
		//	ボタンフレーム
		GameObject goBack = GameObjectUtil.GetChild( base.gameObject , "Back" );

		GameObject goMenu = GameObjectUtil.GetChild( goBack , "Menu" );

		//	ボタンフレーム	
		GameObject goButtons = GameObjectUtil.GetChild( goBack , "Buttons" );
		//	もどるボタン
		GameObject goBackButton 	= GameObjectUtil.GetChild(  goButtons , "BackButton"	);
		UIButton btnBack			= GameObjectUtil.GetComp<UIButton>( goBackButton );
		CallbackUtil.SetButtonCallBack( btnBack , ctrl.OnClickBackButton );
		//	けっていボタン
		goDecideButton                     = GameObjectUtil.GetChild( goButtons , "DecideButton" );
		UIButton btnDecide 	         = GameObjectUtil.GetComp<UIButton>( goDecideButton );
		CallbackUtil.SetButtonCallBack( btnDecide , ctrl.OnClickDecideButton );
		//	へんせいめいボタン
		GameObject goFormationName	    = GameObjectUtil.GetChild( goButtons , "FormationNameButton" );
		UIButton btnName	         = GameObjectUtil.GetComp<UIButton>( goFormationName );
		CallbackUtil.SetButtonCallBack( btnName , ctrl.OnClickFormationNameButton );
		// メニューボタン
		GameObject goMenuButton		= GameObjectUtil.GetChild( goButtons , "MenuButton" );
		UIButton btnMenu		= GameObjectUtil.GetComp<UIButton>( goMenuButton );
		CallbackUtil.SetButtonCallBack( btnMenu , ctrl.OnClickMenuButton );

		// In the scene named TutorialScene the explanation label is hidden by zero alpha, but it
		// stays active.
		if ( Application.loadedLevelName == "TutorialScene" ) 
		{
			GameObject goExplain = GameObjectUtil.GetChild( goMenu , "LabelExplain" );
			goExplain.GetComponent<UILabel>().alpha = 0;
		}

		//	かいてんボタンフレーム
		GameObject goArrow		= GameObjectUtil.GetChild( goMenu , "Arrow" );
		//	右矢印ボタン
		GameObject goRight		        = GameObjectUtil.GetChild( goArrow , "ArrowRight" );
		FormationArrowButtonData arrowRight	        = GameObjectUtil.GetComp<FormationArrowButtonData>( goRight );
		// The right arrow gets step 1 and the left arrow gets -1; FormationArrowButtonData
		// receives that value together with the controller.
		arrowRight.SetData( 1 , ctrl );
		UIButton btnRight  	         = GameObjectUtil.GetComp<UIButton>( goRight );
		CallbackUtil.SetButtonCallBack( btnRight , arrowRight.OnClickArrowButton );

		//	左矢印ボタン
		GameObject goLeft			    = GameObjectUtil.GetChild( goArrow , "ArrowLeft" );
		FormationArrowButtonData arrowLeft		    = GameObjectUtil.GetComp<FormationArrowButtonData>( goLeft );
		arrowLeft.SetData( -1 , ctrl );
		UIButton btnLeft		     = GameObjectUtil.GetComp<UIButton>( goLeft );
		CallbackUtil.SetButtonCallBack( btnLeft , arrowLeft.OnClickArrowButton );

		// Tutorial mode hides the arrows and disables the back, decide and name buttons, while the
		// menu button stays usable.
		if ( ctrl.GetTutorial() )
		{
			goArrow.SetActive( false );
			btnBack.isEnabled 	= false;
			btnDecide.isEnabled	= false;	
			btnName.isEnabled	= false;
		}
	}
	//キャラクター一覧を削除
	public void InitCharacterAll()
	{
		// Destroy takes effect at the end of the frame, so the old children can still be found by
		// name until then.
		GameObject goBack = GameObjectUtil.GetChild( base.gameObject , "Back" );
		GameObject goMenu = GameObjectUtil.GetChild( goBack , "Menu" );
		GameObject goAll  = GameObjectUtil.GetChild( goMenu , "CharacterAll" );
		GameObject goGrid = GameObjectUtil.GetChild( goAll , "CharacterGrid" );
		foreach( Transform obj in goGrid.transform )
		{
			GameObject.Destroy( obj.gameObject );
		}
	}
	//データからパネルを更新
	public void SetPanelData()
	{
		// The change flag of the controller is cleared with SetFlugChange(false) before the
		// rebuild.
		ctrl.SetFlugChange( false );
		FormationData data = ctrl.GetData();

		//キャラクター一覧
		GameObject goBack = GameObjectUtil.GetChild( base.gameObject , "Back" );

		GameObject goMenu = GameObjectUtil.GetChild( goBack , "Menu" );

		GameObject goAll  = GameObjectUtil.GetChild( goMenu , "CharacterAll" );
		
		GameObject goGrid = GameObjectUtil.GetChild( goAll , "CharacterGrid" );
		foreach( Transform obj in goGrid.transform )
		{
			GameObject.Destroy( obj.gameObject );
		}
		// Destroy only takes effect at the end of the frame: the old children leave the grid now,
		// so that ReadDeckData finds the new "Character (n)" and not an old one of the same name.
		goGrid.transform.DetachChildren();
		// The prefab is loaded from Resources once and then instantiated CHARACTER_NUM times.
		GameObject goChara	= Resources.Load( "Prefabs/CharacterList/Formation/Character" ) as GameObject;
		for( int i = 0 ; i < CHARACTER_NUM ; i++ )
		{
			GameObject obj				= GameObject.Instantiate( goChara ) as GameObject;
			// The parent is set first so that the scale and position that follow are local to the
			// grid.
			obj.transform.parent 		= goGrid.transform;
			obj.transform.localScale	= new Vector3( 1 , 1 , 1 );		//普通サイズ
			obj.transform.localPosition	= new Vector3( 0 , 0 , 0 );
			obj.name					= "Character (" + ( i + 1 ) +")";		//	名前(表示順が関係していそうなため)

			UISprite sprite				= obj.GetComponent<UISprite>();
			// Ids run from 1 to 9 and match the object and sprite names; for example, i = 2 gives
			// id 3, Character (3) and chara_03.
			int id						= i + 1;
			if( sprite != null )
			{
				if ( id < 10 )
				{
					sprite.spriteName	= "chara_0" + id;
				}
				else
				{
					sprite.spriteName	= "chara_" + id;
				}
			}
	
			// A disabled character's sprite is replaced by chara_00. enableCharacter needs at
			// least CHARACTER_NUM entries.
			if( !data.enableCharacter[ i ] )
			{
				sprite.spriteName	= "chara_00";
			}

			//	ボタンを押した時の処理を記述
			UIButton btn	= GameObjectUtil.GetComp<UIButton>( obj );

			FormationButtonData formationData 	= GameObjectUtil.GetComp<FormationButtonData>( obj );
			CallbackUtil.SetButtonCallBack( btn , formationData.OnClickFormationButton );
			//ボタン　長押し
			LongPressButton longpress			= GameObjectUtil.GetComp<LongPressButton>( obj );
			longpress.longPressDelegate			= formationData.OnLongPressFormationButton;
			// The button data gets the 1-based id and the controller, then the enabled flag from
			// the same entry used for the sprite.
			formationData.Init( id , ctrl );
			formationData.SetEnable( data.enableCharacter[ i ] );
		}
		// The grid is repositioned on its next update rather than at once.
		goGrid.GetComponent<UIGrid>().repositionNow = true;

		//テクスチャアトラス
		UIAtlas atlas	= Resources.Load( "Atlas/Character/CharacterThumbnail/CharacterThumbnailAtlas" ) as UIAtlas;

		//デッキ
		GameObject goDeckScroll		= GameObjectUtil.GetChild( goMenu , "DeckScroll" );
		GameObject goDeckGrid		= GameObjectUtil.GetChild( goDeckScroll , "DeckGrid" );
		// The controller keeps the UIPanel of the deck scroll.
		ctrl.SetUIPanelDeckScroll( goDeckScroll.GetComponent<UIPanel>() );
	
		for( int i = 0 ; i < FormationController.DECK_NUM ; i++ )
		{
			// Panel i shows deck (i + debug_start_center) modulo DECK_NUM; with DECK_NUM 5 and a
			// start of 2, panel 0 shows deck 2 and panel 3 wraps to deck 0.
			int id						= ( i + ctrl.debug_start_center  ) % FormationController.DECK_NUM;
			FormationDeckData deck		= data.deck[ id ];
			// Panels are looked up by their position i, while the data comes from the rotated
			// index id.
			GameObject goDeck	= GameObjectUtil.GetChild( goDeckGrid , "DeckData (" + i + ")" );
			//スキル
			GameObject goChar	= GameObjectUtil.GetChild( goDeck , "Characters" );
			GameObject goSkill	= GameObjectUtil.GetChild( goChar , "SkillLabel" );
			UILabel lableSkill	= GameObjectUtil.GetComp<UILabel>( goSkill );
			lableSkill.text		= deck.skill;

			//名前
			GameObject goName			= GameObjectUtil.GetChild( goDeck , "DeckName" );
			UILabel lableName			= GameObjectUtil.GetComp<UILabel>( goName );
			lableName.text				= deck.name;
			//パネルタップ
			if( !ctrl.GetTutorial() )
			{
				FlickObject objDeck			= GameObjectUtil.GetComp<FlickObject>( goDeck );
				objDeck.flickDelegate		= ctrl.GridFlick;
			}
			//能力値
			GameObject goPowerBack				= GameObjectUtil.GetChild( goDeck , "PowerBack" );
			//PowerAll
			GameObject goPowerAll				= GameObjectUtil.GetChild( goPowerBack , "PowerAllGrid" );
			// For j from 0 to 4, label j shows hp, suspend, swipe, put and tap in that order.
			for( int j = 0 ; j < 5 ; j ++ )
			{
				GameObject powerLabel			= GameObjectUtil.GetChild( goPowerAll , "PowerAllLabel (" + j + ")" );
				UILabel	lablePower				= GameObjectUtil.GetComp<UILabel>( powerLabel );
				int tempValue					= 0;
				switch( j )
				{
				case 0:
					tempValue					= deck.power.hp;
					break;
				case 1:
					tempValue					= deck.power.suspend;
					break;
				case 2:
					tempValue					= deck.power.swipe;
					break;
				case 3:
					tempValue					= deck.power.put;
					break;
				case 4:
					tempValue					= deck.power.tap;
					break;
				}
				lablePower.text					= tempValue.ToString();
			}
			//PowerGuest
			GameObject goPowerGuest		= GameObjectUtil.GetChild( goPowerBack , "PowerGuestGrid" );
			// For j from 0 to 4, guest label j shows the powerSkill values hp, tap, suspend, swipe
			// and put.
			for( int j = 0 ; j < 5 ; j ++ )
			{
				GameObject powerLabel			= GameObjectUtil.GetChild( goPowerGuest , "PowerGuestLabel (" + j + ")" );
				UILabel	lablePower				= GameObjectUtil.GetComp<UILabel>( powerLabel );
				int tempValue					= 0;
				switch( j )
				{
				case 0:
					tempValue					= deck.powerSkill.hp;
					break;
				case 1:
					tempValue					= deck.powerSkill.tap;
					break;
				case 2:
					tempValue					= deck.powerSkill.suspend;
					break;
				case 3:
					tempValue					= deck.powerSkill.swipe;
					break;
				case 4:
					tempValue					= deck.powerSkill.put;
					break;
				}
				// Guest values are wrapped as a bonus; for example, 12 becomes (+12).
				lablePower.text					= "(+" + tempValue.ToString() + ")";
			}

			//アイコン
			GameObject goIcon	= GameObjectUtil.GetChild( goDeck , "Characters" );
			
			GameObject goIconGrid	= GameObjectUtil.GetChild( goIcon , "CharacterGrid" );
			for( int j = 0 ; j < FormationController.DECK_CHARACTER_NUM ; j ++ )
			{
				GameObject goDeckIcon			= GameObjectUtil.GetChild( goIconGrid , "Character (" + j + ")" );
				UISprite spriteDeck				= goDeckIcon.GetComponent<UISprite>();
				spriteDeck.atlas				= atlas;
				// The icon name is chara_0 followed by the character id; for example, id 4 gives
				// chara_04.
				spriteDeck.spriteName			= "chara_0" + deck.characterID[ j ];
				UIButton buttonDeck				= goDeckIcon.GetComponent<UIButton>();
				// Each component is added only when it is missing, so repeated calls reuse the
				// same UIButton, BoxCollider, FormationDeckButtonData, FlickObject and
				// LongPressButton instead of stacking copies.
				if( buttonDeck == null )
				{
					buttonDeck					= goDeckIcon.AddComponent<UIButton>();
				}
				//ボタン押下時の色に変化がないようにする
				buttonDeck.defaultColor			= new Color( 1 , 1 , 1 );
				buttonDeck.hover				= new Color( 1 , 1 , 1 );
				buttonDeck.pressed				= new Color( 1 , 1 , 1 );
				buttonDeck.tweenTarget			= goDeckIcon;
				BoxCollider boxCollider			= goDeckIcon.GetComponent<BoxCollider>();
				if( boxCollider == null )
				{
					boxCollider					= goDeckIcon.AddComponent<BoxCollider>();
				}
				// The collider matches the sprite's width and height so that the whole icon takes
				// taps.
				boxCollider.size				= new Vector3( spriteDeck.width , spriteDeck.height , 1 );
				FormationDeckButtonData fd		= goDeckIcon.GetComponent<FormationDeckButtonData>();
				if( fd == null )
				{
					fd							= goDeckIcon.AddComponent<FormationDeckButtonData>();
				}
				// The button data gets the character id, the controller, the slot j and the panel
				// position i.
				fd.Init( deck.characterID[ j ] , ctrl , j , i );
				CallbackUtil.SetButtonCallBack( buttonDeck , fd.OnClickDeckButton );
				// Outside tutorial mode, icon flicks go to the same GridFlick as panel flicks,
				// with flickY turned off.
				if( !ctrl.GetTutorial() )
				{
					FlickObject flickDeck	= goDeckIcon.GetComponent<FlickObject>();
					if( flickDeck == null )
					{
						flickDeck = goDeckIcon.AddComponent<FlickObject>();
					}
					flickDeck.flickY		= false;
					flickDeck.flickDelegate	= ctrl.GridFlick;
				}

				//デッキ画面でボタン長押し
				LongPressButton longpress			= goDeckIcon.GetComponent<LongPressButton>();
				if( longpress == null )
				{
					longpress = goDeckIcon.AddComponent<LongPressButton>();
				}
				// Long presses on deck icons use a duration of 0.5 and call OnLongPressDeckButton.
				longpress.duration 					= 0.5f;
				longpress.longPressDelegate			= fd.OnLongPressDeckButton;
			}		// for( j )
		}	//デッキ　for( i )

        // This runs after the grid and the panels exist. Unless the current deck is out of range,
        // it rewrites the skill, name, power and icons of every panel set above.
        ReadDeckData();

		// Tutorial mode opens dialog page 301 titled 編成 with OnDialogPageQuit as its callback,
		// then looks up the finger panel and passes it to CommonUtil.FingerDisable.
		if( ctrl.GetTutorial() )
		{
            var ids = new System.Collections.Generic.List<int>();
			ids.Clear();
			ids.Add( 301 );
			SingletonMonoBehaviour< SystemManager >.Instance.Dialog.ShowDialogPage( ids , 
                                                                                    "編成" ,
			                                                                        OnDialogPageQuit );

            goFingerPanel = GameObjectUtil.GetChild( goMenu , "FingerPanel" );
            CommonUtil.FingerDisable( goFingerPanel );
		}
	}

    //! ダイアログページ終了時
    public void OnDialogPageQuit()
    {
        Log.Info("FormationPanel OnDialogPageQuit" , Log.ERichTextColor.normal);

        // The finger's x is the tutorial position times 102 minus 450, and y is fixed at -151; for
        // example, position 3 gives 306 - 450 = -144.
        CommonUtil.FingerMove( goFingerPanel , ctrl.GetTutorialPosition( 1 ) * 102 - 450 , -151 );

        // The dialog is closed only after the finger has been moved.
        SingletonMonoBehaviour< SystemManager >.Instance.Dialog.Close();
    }

    /// <summary>
    /// Returns null unless SetPanelData has run in tutorial mode.
    /// </summary>
    public GameObject GetFingerPanel()
    {
        return goFingerPanel;
    }

	//キャラクターがセンターとなるよう配置
	public void SetCenter( int num )
	{
		// num is a panel position, DeckData (num), and not a deck index; when debug_start_center
		// is nonzero the two differ.
		GameObject goBack = GameObjectUtil.GetChild( base.gameObject , "Back" );

		GameObject goMenu = GameObjectUtil.GetChild( goBack , "Menu" );

		GameObject goDeckScroll		= GameObjectUtil.GetChild( goMenu , "DeckScroll" );
		
		GameObject goDeckGrid       = GameObjectUtil.GetChild( goDeckScroll , "DeckGrid" );
		UICenterOnChild centerChild = GameObjectUtil.GetComp<UICenterOnChild>( goDeckGrid );

		GameObject goChild  = GameObjectUtil.GetChild( goDeckGrid , "DeckData (" + num + ")" );
		centerChild.CenterOn( goChild.transform );
	}

    public void SetEnableReadCharacter( bool value ) { enableReadCharacter = value; }

	//現在のデッキ情報を表示
	public void ReadDeckData()
	{
		int deckID	= ctrl.GetCurrentDeck();
		Log.Info( "FormationPanel ReadDeckData " + deckID , Log.ERichTextColor.normal );
		// An out-of-range current deck returns before any work, so neither the grid markers nor
		// the deck panels are refreshed.
		if( ( deckID < 0) || ( deckID >= FormationController.DECK_NUM ) )
		{
			return;
		}
		
		//	ボタンフレーム
		GameObject goBack = GameObjectUtil.GetChild( base.gameObject , "Back" );

		GameObject goMenu = GameObjectUtil.GetChild( goBack , "Menu" );

		GameObject goAll  = GameObjectUtil.GetChild( goMenu , "CharacterAll" );

		GameObject goGrid = GameObjectUtil.GetChild( goAll , "CharacterGrid" );

		FormationData data = ctrl.GetData();
		// i runs from 1 to 9 to match the 1-based names given in SetPanelData.
		for( int i = 1 ; i < 10 ; i ++ )
		{
            // The check sits inside the loop but breaks on the first pass, so the whole pass is
            // skipped.
            if( enableReadCharacter ) break;
            
            GameObject goCharacter		= GameObjectUtil.GetChild( goGrid , "Character (" + i + ")" );
			
			if( goCharacter == null )
			{
				continue;
			}
			GameObject goCover			= GameObjectUtil.GetChild( goCharacter , "SpriteCover" );
			GameObject goPosition 		= GameObjectUtil.GetChild( goCharacter , "SpritePosition" );
			
			bool isHit					= false;
			UIButton button				= goCharacter.GetComponent<UIButton>();

			bool useCheck				= true;
			// A character found in slot 0, 1 or 2 of the current deck gets the marker org_left,
			// org_center or org_right; for example, character 4 in slot 1 shows org_center at full
			// alpha with its cover on.
			for( int j = 0 ; j < FormationController.DECK_CHARACTER_NUM ; j ++ )
			{
				if( data.deck[ deckID ].characterID[ j ] == i )
				{
					Log.Info("deckID:" + deckID + ",j:" + j + ",data.deck[deckID].characterID[j]" + data.deck[ deckID ].characterID[ j ] +",i:" + i, Log.ERichTextColor.normal );
					useCheck				= false;
					switch( j )
					{
					case 0:
						goPosition.GetComponent<UISprite>().spriteName = "org_left";
						break;
					case 1:
						goPosition.GetComponent<UISprite>().spriteName = "org_center";
						break;
					case 2:
						goPosition.GetComponent<UISprite>().spriteName = "org_right";
						break;
					}
					isHit					= true;
				}
			}
			// The index is i - 1 because the names are 1-based while enableCharacter is 0-based.
			if( !data.enableCharacter[i-1] )
			{
				useCheck	= false;
			}

			
			UISprite sprite			= goCharacter.GetComponent<UISprite>();
			// The cover is hidden only for an enabled character that is not in the current deck;
			// characters that are used or disabled get covered.
			if( goCover != null ) 
			{
				if( useCheck == true )
				{
					goCover.SetActive( false );
				}
				else
				{
					goCover.SetActive( true );
				}
			}
			// The position marker shows only for characters in the current deck.
			if( isHit )
			{
				goPosition.GetComponent<UISprite>().alpha = 1.0f;
			}
			else
			{
				goPosition.GetComponent<UISprite>().alpha = 0.0f;
			}
		}

		
		//デッキの中身一新
		//	ボタンフレーム
	
		//	デッキフレーム
		GameObject goDeckScroll		= GameObjectUtil.GetChild( goMenu , "DeckScroll" );
		
		GameObject goDeckGrid		= GameObjectUtil.GetChild( goDeckScroll , "DeckGrid" );
	
		// This uses the same rotation as SetPanelData, so panel i is refreshed from deck (i +
		// debug_start_center) modulo DECK_NUM.
		for( int i = 0 ; i < FormationController.DECK_NUM ; i ++ )
		{
			int id						= ( i + ctrl.debug_start_center ) % FormationController.DECK_NUM;
			FormationDeckData deck		= data.deck[ id ];
			GameObject goDeck	= GameObjectUtil.GetChild( goDeckGrid , "DeckData (" + i + ")" );


			//スキル
			GameObject goChar	= GameObjectUtil.GetChild( goDeck , "Characters" );
			GameObject goSkill	= GameObjectUtil.GetChild( goChar , "SkillLabel" );
			UILabel lableSkill	= GameObjectUtil.GetComp<UILabel>( goSkill );
			// ConvertNewLine is applied to the skill text, and an empty result shows なし instead.
			lableSkill.text		= StringUtil.ConvertNewLine( deck.skill );
			if( lableSkill.text == string.Empty )
			{
				lableSkill.text = "なし";
			}
			//名前
			GameObject goName			= GameObjectUtil.GetChild( goDeck , "DeckName" );
			UILabel lableName			= GameObjectUtil.GetComp<UILabel>( goName );
			lableName.text				= deck.name;

			//能力値
			GameObject goPowerBack				= GameObjectUtil.GetChild( goDeck , "PowerBack" );
			//PowerAll
			GameObject goPowerAll				= GameObjectUtil.GetChild( goPowerBack , "PowerAllGrid" );
			// For j from 0 to 4, label j shows hp, suspend, swipe, tap and put.
			for( int j = 0 ; j < 5 ; j ++ )
			{
				GameObject powerLabel			= GameObjectUtil.GetChild( goPowerAll , "PowerAllLabel (" + j + ")" );
				UILabel	lablePower				= GameObjectUtil.GetComp<UILabel>( powerLabel );
				int tempValue					= 0;
				switch( j )
				{
				case 0:
					tempValue					= deck.power.hp;
					break;
				case 1:
					tempValue					= deck.power.suspend;
					break;
				case 2:
					tempValue					= deck.power.swipe;
					break;
				case 3:
					tempValue					= deck.power.tap;
					break;
				case 4:
					tempValue					= deck.power.put;
					break;
				}
				lablePower.text					= tempValue.ToString();
			}
			//PowerGuest
			GameObject goPowerGuest		= GameObjectUtil.GetChild( goPowerBack , "PowerGuestGrid" );
			// For j from 0 to 4, guest label j shows the powerSkill values hp, suspend, swipe, tap
			// and put.
			for( int j = 0 ; j < 5 ; j ++ )
			{
				GameObject powerLabel			= GameObjectUtil.GetChild( goPowerGuest , "PowerGuestLabel (" + j + ")" );
				UILabel	lablePower				= GameObjectUtil.GetComp<UILabel>( powerLabel );
				int tempValue					= 0;
				switch( j )
				{
				case 0:
					tempValue					= deck.powerSkill.hp;
					break;
				case 1:
					tempValue					= deck.powerSkill.suspend;
					break;
				case 2:
					tempValue					= deck.powerSkill.swipe;
					break;
				case 3:
					tempValue					= deck.powerSkill.tap;
					break;
				case 4:
					tempValue					= deck.powerSkill.put;
					break;
				}
				lablePower.text					= "(+" + tempValue.ToString() + ")";
			}

			//アイコン
			GameObject goIcon	= GameObjectUtil.GetChild( goDeck , "Characters" );
			GameObject goIconGrid	= GameObjectUtil.GetChild( goIcon , "CharacterGrid" );


			
			for( int j = 0 ; j < FormationController.DECK_CHARACTER_NUM ; j ++ )
			{
				GameObject goDeckIcon			= GameObjectUtil.GetChild( goIconGrid , "Character (" + j + ")" );
				UISprite spriteDeck				= goDeckIcon.GetComponent<UISprite>();
				// Only the sprite and the id are refreshed here; SetPanelData set up the other
				// components.
				spriteDeck.spriteName			= "chara_0" + deck.characterID[ j ];

				FormationDeckButtonData fd		= goDeckIcon.GetComponent<FormationDeckButtonData>();
				// Without a FormationDeckButtonData, which SetPanelData adds, the icon keeps its
				// old id.
				if( fd != null)
				{
					fd.SetID( deck.characterID[ j ] );
				}
				
			}
		}
	}
}
