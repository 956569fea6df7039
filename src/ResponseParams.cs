/// <summary>
/// A reply: its checksum and its body.
/// </summary>
public class ResponseParams<T> where T : ResponseBodyParams
{
	public string cs { get; set; }

	public T body { get; set; }
}

/// <summary>
/// A reply read only for its common body fields.
/// </summary>
public class ResponseParams : ResponseParams<ResponseBodyParams>
{
}
