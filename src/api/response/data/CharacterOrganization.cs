namespace api.response.data
{
	public class CharacterOrganization
	{
		public int character_id { get; set; }

		public int organization_no { get; set; }
	}
}
