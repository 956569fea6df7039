using System.Collections.Generic;

/// <summary>
/// The fields of every reply body; result 0 means success. A refusal that the player must be told
/// of carries the server's error_message; one without it is left to the screen that asked.
/// </summary>
public class ResponseBodyParams
{
	public string sess { get; set; }

	public int ott { get; set; }

	public int result { get; set; }

	public List<GameVer> game_ver { get; set; }

	public string database_version { get; set; }

	public string error_message { get; set; }
}
