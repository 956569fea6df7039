/*
 * Declares no fields, so an instance carries no data of its own.
 */
namespace api.response.data
{
	public class UserMascotCostume
	{
	}
}
