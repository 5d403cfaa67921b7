/// <summary>
/// Premium subscription kind for analytics: None (0), Days (1) or Life (2).
/// </summary>
public enum AnalyticsPremiumSubscriptionType
{
	None = 0,
	Days = 1,
	Life = 2
}
