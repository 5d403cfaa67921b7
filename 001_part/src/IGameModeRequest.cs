/// <summary>
/// Service request that takes a GameModeKey and answers with a bool on completion.
/// </summary>
internal interface IGameModeRequest : 
	Svelto.ServiceLayer.IServiceRequest,
	Svelto.ServiceLayer.IAnswerOnComplete<bool>
{
	void ApplyGameMode(GameModeKey gameMode);
}
