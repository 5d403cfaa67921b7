/*
 * Immutable pair holding a player profile and a custom game session retrieve response, both set
 * once in the constructor.
 */
using Services.Web.Photon;

internal sealed class SessionLookupResult
{
    public readonly PlayerProfile profile;

    public readonly CustomGameSessionRetrieveResponse sessionResponse;

    public SessionLookupResult(PlayerProfile profile, CustomGameSessionRetrieveResponse sessionResponse)
    {
        this.profile = profile;
        this.sessionResponse = sessionResponse;
    }
}
