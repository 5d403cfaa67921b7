/// <summary>
/// Names five GUI screens; ControllerBase subclasses say which of them are modal.
/// </summary>
internal enum GuiScreens
{
    WorldSwitchLoading,
    BuildMode,
    Garage,
    MothershipTutorialScreen,
    GenericPopUp
}
