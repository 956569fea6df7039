/*
 * Reads a character's model settings from a JSON string parsed once in the constructor, and
 * answers each getter by indexing into that parsed object. List keys the file lacks read as empty
 * arrays, so their counts are 0. Motions are looked up by group under "motions". A motion's fade
 * times fall back to a default when absent.
 */
using Newtonsoft.Json.Linq;

/// <summary>
/// The game's model.json: file names come without the ".bytes" or ".png" the loader adds, and each
/// motion may carry the "text" shown in the speech bubble.
/// </summary>
public class ModelSettingJson : ModelSetting
{
	/// <summary>
	/// Used whenever a motion's fade_in or fade_out can't be found, including a missing group or
	/// number.
	/// </summary>
	private const int DEFAULT_FADE = 1000;

	private JObject json;

	public ModelSettingJson(string str)
	{
		// JObject.Parse throws on malformed JSON, so a bad file fails here rather than in a
		// getter.
		json = JObject.Parse(str);
	}

	private JArray List(string key)
	{
		// A missing key or a non-array value gives an empty array: the count getters then return
		// 0, while the indexed getters throw.
		return json[key] as JArray ?? new JArray();
	}

	public string GetModelFile() { return (string)json["model"]; }
	public int GetTextureNum() { return List("textures").Count; }
	public string GetTextureFile(int no) { return (string)List("textures")[no]; }
	public int GetExpressionNum() { return List("expressions").Count; }
	public string GetExpressionName(int no) { return (string)List("expressions")[no]["name"]; }
	public string GetExpressionFile(int no) { return (string)List("expressions")[no]["file"]; }
	public string GetPhysicsFile() { return (string)json["physics"]; }
	public string GetPoseFile() { return (string)json["pose"]; }
	public int GetInitParamNum() { return List("init_param").Count; }
	public string GetInitParamID(int no) { return (string)List("init_param")[no]["id"]; }
	public float GetInitParamValue(int no) { return (float)List("init_param")[no]["value"]; }
	public int GetInitPartsVisibleNum() { return List("init_parts_visible").Count; }
	public string GetInitPartsVisibleID(int no) { return (string)List("init_parts_visible")[no]["id"]; }
	public float GetInitPartsVisibleValue(int no) { return (float)List("init_parts_visible")[no]["value"]; }
	public int GetHitAreasNum() { return List("hit_areas").Count; }
	public string GetHitAreaID(int no) { return (string)List("hit_areas")[no]["id"]; }
	public string GetHitAreaName(int no) { return (string)List("hit_areas")[no]["name"]; }

	private JArray Motions(string group)
	{
		// Null when the file has no "motions" or the group is not an array there, which
		// GetMotionNum turns into 0.
		return json["motions"] == null ? null : json["motions"][group] as JArray;
	}

	public int GetMotionNum(string group)
	{
		JArray motions = Motions(group);
		return motions == null ? 0 : motions.Count;
	}

	/// <summary>Null for a group or number the file lacks.</summary>
	private JToken Motion(string group, int no, string key)
	{
		JArray motions = Motions(group);
		// For example, a group of 2 motions asked for no 2 gives null, so the fade getters return
		// 1000 and sound and text return null.
		return (motions == null || no < 0 || no >= motions.Count) ? null : motions[no][key];
	}

	/// <summary>Null for a group the file lacks; a number past the group's end throws.</summary>
	public string GetMotionFile(string group, int no)
	{
		JArray motions = Motions(group);
		return motions == null ? null : (string)motions[no]["file"];
	}

	/// <summary>
	/// Casting a null token to int? gives null, so ?? picks the default; a motion without the key
	/// falls back the same way.
	/// </summary>
	public int GetMotionFadeIn(string group, int no) { return (int?)Motion(group, no, "fade_in") ?? DEFAULT_FADE; }
	public int GetMotionFadeOut(string group, int no) { return (int?)Motion(group, no, "fade_out") ?? DEFAULT_FADE; }
	public string GetMotionSound(string group, int no) { return (string)Motion(group, no, "sound"); }
	public string GetMotionText(string group, int no) { return (string)Motion(group, no, "text"); }
}
