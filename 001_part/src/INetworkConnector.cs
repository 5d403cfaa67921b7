/// <summary>
/// Takes a port, a connection limit, a server flag and a NetworkConfig through Configure, kept
/// separate from Start.
/// </summary>
internal interface INetworkConnector
{
	void Configure(int port, int maxConnections, bool isServer, NetworkConfig config);

	void Start();
}
