/*
 * Reports cube clicks, cube removals, cart clearing and category selections as analytics events,
 * each tagged with the current screen's name. The tooltip-named methods only send events. The
 * controller subscribes to category selection once its dependencies are injected and unsubscribes
 * when the framework is destroyed.
 */
using Svelto.Context;
using Svelto.IoC;

internal sealed class CubeTooltipController : ControllerBase, IInitialize, IWaitForFrameworkDestruction
{
    [Inject]
    internal CubeEventHub CubeEvents { private get; set; }

    [Inject]
    internal ICubeTypeRegistry CubeTypes { private get; set; }

    void IInitialize.OnDependenciesInjected()
    {
        Subscribe();
    }

    void IWaitForFrameworkDestruction.OnFrameworkDestroyed()
    {
        Unsubscribe();
    }

    internal override void Subscribe()
    {
        base.Subscribe();
        CubeEvents.OnCategorySelected += OnCategoryClicked;
    }

    internal override void Unsubscribe()
    {
        base.Unsubscribe();
        CubeEvents.OnCategorySelected -= OnCategoryClicked;
    }

    internal override bool IsModalScreen(GuiScreens screen)
    {
        // Five screens count as modal for this controller; any other screen returns false.
        return screen == GuiScreens.WorldSwitchLoading
            || screen == GuiScreens.BuildMode
            || screen == GuiScreens.Garage
            || screen == GuiScreens.MothershipTutorialScreen
            || screen == GuiScreens.GenericPopUp;
    }

    public void ShowCubeNameTooltip(CubeTypeID cubeTypeId)
    {
        GuiScreens currentScreen = ScreenManager.GetCurrentScreen();
        // Looks up the cube type so that its name string key, not the numeric ID, goes into the
        // event.
        CubeTypeData cubeData = CubeTypes.GetTypeData(cubeTypeId);
        AnalyticsEvents.SendCubeClicked(currentScreen.ToString(), cubeData.nameStrKey);
    }

    public void HideCubeNameTooltip(CubeTypeID cubeTypeId)
    {
        GuiScreens currentScreen = ScreenManager.GetCurrentScreen();
        CubeTypeData cubeData = CubeTypes.GetTypeData(cubeTypeId);
        AnalyticsEvents.SendCubeRemoveClicked(currentScreen.ToString(), cubeData.nameStrKey);
    }

    public void ClearTooltip()
    {
        AnalyticsEvents.SendCubeCartEmptied(ScreenManager.GetCurrentScreen().ToString());
    }

    private void OnCategoryClicked(CubeCategory category)
    {
        AnalyticsEvents.SendCategoryClicked(ScreenManager.GetCurrentScreen().ToString(), category.ToString());
    }
}
