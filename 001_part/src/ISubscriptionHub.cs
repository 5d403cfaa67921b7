/// <summary>
/// Subscribe and unsubscribe plain listeners and, separately, listeners taking two int arguments.
/// </summary>
internal interface ISubscriptionHub
{
	void Subscribe(System.Action listener);
	void Unsubscribe(System.Action listener);
	void SubscribeIndexed(System.Action<int, int> listener);
	void UnsubscribeIndexed(System.Action<int, int> listener);
}
