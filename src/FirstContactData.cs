/// <summary>
/// One flag per screen, set to true once the first-visit notice for that screen has been shown;
/// saved as a whole under one key.
/// </summary>
public class FirstContactData : IPersistentData
{
	/// <summary>
	/// ホーム画面
	/// </summary>
	public bool Home;

	/// <summary>
	/// カードパワーアップ
	/// </summary>
	public bool CardPowerUp;

	/// <summary>
	/// カードスキルアップ
	/// </summary>
	public bool CardSkillUp;

	/// <summary>
	/// キャラクター一覧
	/// </summary>
	public bool CharacterList;

	/// <summary>
	/// キャラクター編成
	/// </summary>
	public bool CharacterFormation;

	/// <summary>
	/// キャラクターの詳細
	/// </summary>
	public bool CharacterDetail;

	/// <summary>
	/// キャラクターの詳細　カードセット編成
	/// </summary>
	public bool CharacterDetailCardSet;

	/// <summary>
	/// キャラクターの詳細　コスチューム
	/// </summary>
	public bool CharacterDetailCostume;

	/// <summary>
	/// ストーリー選択
	/// </summary>
	public bool StorySelect;

	/// <summary>
	/// ショップ
	/// </summary>
	public bool Shop;

	/// <summary>
	/// クエストのエリア選択
	/// </summary>
	public bool StageSelect;

	/// <summary>
	/// クエストのエピソード選択
	/// </summary>
	public bool StageGuestSelect;

	/// <summary>
	/// クエストのパーティー選択
	/// </summary>
	public bool StageCheck;
}
