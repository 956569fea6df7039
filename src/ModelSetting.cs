/// <summary>
/// What a character's model.json says: its files, hit areas, and motions with their sound and text.
/// </summary>
public interface ModelSetting
{
	string GetModelFile();
	int GetTextureNum();
	string GetTextureFile(int no);
	int GetExpressionNum();
	string GetExpressionName(int no);
	string GetExpressionFile(int no);
	string GetPhysicsFile();
	string GetPoseFile();
	int GetInitParamNum();
	string GetInitParamID(int no);
	float GetInitParamValue(int no);
	int GetInitPartsVisibleNum();
	string GetInitPartsVisibleID(int no);
	float GetInitPartsVisibleValue(int no);
	int GetHitAreasNum();
	string GetHitAreaID(int no);
	string GetHitAreaName(int no);
	int GetMotionNum(string group);
	string GetMotionFile(string group, int no);
	int GetMotionFadeIn(string group, int no);
	int GetMotionFadeOut(string group, int no);
	string GetMotionSound(string group, int no);
	string GetMotionText(string group, int no);
}
