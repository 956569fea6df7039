namespace api.response.data
{
	public class NewNotification
	{
		public int present { get; set; }

		public int friend { get; set; }

		public int information { get; set; }

		public int mission { get; set; }
	}
}
