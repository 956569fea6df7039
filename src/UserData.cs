/// <summary>
/// The user's data from the server, saved under SaveKey.Id.UserData.
/// </summary>
public class UserData : IPersistentData
{
}
