namespace api.response.data
{
	public class LoginBonu
	{
	}
}
