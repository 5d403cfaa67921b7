/// <summary>
/// Player view component taking listeners for spawn, destroy, respawn and death, with show, hide
/// and explicit visibility calls.
/// </summary>
internal interface IPlayerStateView : Svelto.ES.Legacy.IComponent
{
	void OnSpawned(System.Action listener);
	void OnDestroyed(System.Action listener);
	void OnRespawn(System.Action listener);
	void OnDeath(System.Action listener);
	void Show();
	void Hide();
	void SetVisible(bool visible);
}
