/*
 * The present count; UserData keeps it as newNotification.
 */
namespace api.response.data
{
	public class NewNotification
	{
		public int present { get; set; }
	}
}
