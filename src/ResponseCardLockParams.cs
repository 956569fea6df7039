/// <summary>
/// Adds no members to ResponseBodyParams beyond an empty default constructor.
/// </summary>
public class ResponseCardLockParams : ResponseBodyParams
{
    // デフォルトコンストラクタ
    public ResponseCardLockParams()
    {

    }
}
