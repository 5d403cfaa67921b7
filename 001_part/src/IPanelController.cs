/// <summary>
/// Panel control: show with PanelData, hide or toggle visibility, and set layout, root object and
/// offset.
/// </summary>
internal interface IPanelController
{
	void ShowPanel(PanelData data);
	void HidePanel();
	void SetLayout(LayoutInfo layout);
	void SetRoot(UnityEngine.GameObject root);
	void ToggleVisible();
	void SetOffset(UnityEngine.Vector2 offset);
}
