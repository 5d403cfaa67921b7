/// <summary>
/// Top bar control: set the bar, build mode and style, read the bar back, and show or hide it.
/// </summary>
internal interface ITopBarController
{
	void SetTopBar(Mothership.TopBar topBar);
	void SetBuildMode(Mothership.TopBarBuildMode buildMode);
	void SetStyle(TopBarStyle style);
	void Show();
	Mothership.TopBar GetTopBar();
	void Hide();
}
