namespace api.response.data
{
	/// <summary>The version of a resource zip (story_cv, story_se, bg, characterlist, character_appear).</summary>
	public class ResourceData
	{
		public string resource_name { get; set; }

		public int resource_version { get; set; }
	}
}
