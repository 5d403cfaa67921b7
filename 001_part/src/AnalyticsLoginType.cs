/// <summary>
/// Two analytics login types, with Username as 0 and Steam as 1.
/// </summary>
public enum AnalyticsLoginType
{
	Username = 0,
	Steam = 1
}
