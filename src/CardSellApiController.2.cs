using UnityEngine;
using com.solvedex.harvest;

///////////////////////////////////////////////////////////
/// <summary>
/// CardSellApiController.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class CardSellApiController
{
	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initializes a new instance of the <see cref="CardSellApiController"/> class.
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public CardSellApiController(){}

	/// <summary>
	/// Builds a fresh CardSellApi on each call and routes its reply to this controller's handlers.
	/// </summary>
	public void Send(){
		CardSellApi api = new CardSellApi();
		api.Send<ResponseCardSellParams>(OnSucceed, OnError);
	}

	public void OnSucceed(ResponseParams<ResponseCardSellParams> responseParams){
		ResponseCardSellParams body = responseParams.body;

		CardSellToCardSellApiController sell = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<CardSellToCardSellApiController>();
		// The sell handoff is read into a local first and then cleared, so it serves one reply. A
		// second success without a new handoff would find no data.
		SingletonMonoBehaviour<MemoryDataManager>.Instance.Clear<CardSellToCardSellApiController>();

		// Passes true only when result is exactly 0. Any nonzero result is reported as a failed
		// sale, together with the gold value from the body.
		sell.ctrl.UpdateSellCard( ( responseParams.body.result != 0 ) ? false : true, responseParams.body.gold );
	}

	public void OnError(NetworkManager.ErrorCode returnCode,string error){
		Log.Info(string.Format("Server Post Failded : ErrorCode={0}, error={1}", returnCode, error), Log.ERichTextColor.normal);
	}
}
