namespace api.response.data
{
	public class CharacterOrganization
	{
		public int character_id { get; set; }

		public int organization_no { get; set; }

		/// <summary>The deck's cards by position (1 to 3).</summary>
		public System.Collections.Generic.List<SettingCard> set_card { get; set; }
	}
}
