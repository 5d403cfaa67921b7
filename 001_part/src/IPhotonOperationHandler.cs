/// <summary>
/// Photon operation handler: it supplies the OperationRequest, receives the response, any exception
/// and a final success flag with exception, and reports whether it is done.
/// </summary>
internal interface IPhotonOperationHandler
{
	bool IsDone();
	void HandleResponse(ExitGames.Client.Photon.OperationResponse response);
	ExitGames.Client.Photon.OperationRequest GetOperationRequest();
	void HandleException(System.Exception exception);
	void HandleCompletion(bool success, System.Exception exception);
}
