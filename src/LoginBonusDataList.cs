/// <summary>
/// Holds LOGIN_BONUS_NUM login bonus entries; Initialize allocates them only once, and
/// InitializeThisAndChildren calls it first so the array exists before initializing each entry.
/// </summary>
public class LoginBonusDataList {
	public LoginBonusData[] loginBonus;
	
	protected bool isInitialized;
	
	public LoginBonusDataList() {
		isInitialized = false;
	}
	
	public bool Initialize() {
		if (isInitialized) {
			return false;
		}
		
		loginBonus = new LoginBonusData[LoginBonusController.LOGIN_BONUS_NUM];
		for (int i = 0; i < LoginBonusController.LOGIN_BONUS_NUM; i++) {
			loginBonus[i] = new LoginBonusData();
		}
		
		isInitialized = true;
		return true;
	}
	
	public bool InitializeThisAndChildren() {
		Initialize();
		for (int i = 0; i < LoginBonusController.LOGIN_BONUS_NUM; i++) {
			loginBonus[i].InitializeThisAndChildren();
		}
		return true;
	}
}
