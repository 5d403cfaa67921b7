using Xunit;

public class ViewFadeTests
{
    [Fact]
    public void PingContextFadesTheViewOutAndBackIn()
    {
        Main main = TestGame.Start();
        FadeableView view = main.minimapView;
        main.minimapController.SetIsPingContextActive(true);
        TestGame.RunFrames(1);
        Assert.Equal(1f, view.GetCurrentAlpha());
        TestGame.RunFrames(10);
        Assert.InRange(view.GetCurrentAlpha(), 0.01f, 0.99f);
        TestGame.RunFrames(60);
        Assert.Equal(0f, view.GetCurrentAlpha());

        // The progress was reset at the target, so the fade back starts from its first step.
        main.minimapController.SetIsPingContextActive(false);
        TestGame.RunFrames(1);
        Assert.Equal(0f, view.GetCurrentAlpha());
        TestGame.RunFrames(10);
        Assert.InRange(view.GetCurrentAlpha(), 0.01f, 0.99f);
        TestGame.RunFrames(60);
        Assert.Equal(1f, view.GetCurrentAlpha());

        // Without either component the fade waits, and goes on once both are back.
        main.minimapController.SetIsPingContextActive(true);
        main.enginesRoot.RemoveComponent(view);
        TestGame.RunFrames(1);
        main.enginesRoot.AddComponent(view);
        main.enginesRoot.RemoveComponent(main.minimapController);
        TestGame.RunFrames(1);
        main.enginesRoot.AddComponent(main.minimapController);
        TestGame.RunFrames(71);
        Assert.Equal(0f, view.GetCurrentAlpha());
    }
}
