/// <summary>
/// Minimap component exposing zoom and ping-context state, a ping permission flag, zoom factor,
/// close time, scaled and unscaled half map sizes, a pixel offset, default and ping cursors and an
/// indicator name per ping type, with setters for the two ping flags and a ToggleMinimap call.
/// </summary>
internal interface IMinimapController : Svelto.ES.Legacy.IComponent
{
	bool GetIsMinimapZoomed();
	bool GetIsPingContextActive();
	float GetZoomedMapFactor();
	float GetCloseTime();
	float GetScaledHalfMapSize();
	float GetUnscaledHalfMapSize();
	bool GetCanPing();
	string GetPingIndicatorNameOfType(Simulation.PingType pingType);
	UnityEngine.Vector2 GetPixelOffset();
	UnityEngine.Texture2D GetDefaultMouseCursor();
	UnityEngine.Texture2D GetPingMouseCursor();
	void SetIsPingContextActive(bool active);
	void SetCanPing(bool canPing);
	void ToggleMinimap();
}
