/*
 * Exercises, through a freshly started test game, the engines that heat and drain a weapon's
 * gauge, the fader that swaps weapon materials while fading them in and out, and a ticker that
 * steps the weapon controller. Each test calls TestGame.Start for a new Main, then drives it by
 * dispatching fire events, building or removing entities, raising bus messages and advancing
 * frames with TestGame.RunFrames. Expected values such as 0.98 or 0.84 depend on how many frames
 * have run, so the frame counts and the order of calls matter.
 */
using System.Collections.Generic;
using Svelto.DataStructures;
using UnityEngine;
using Xft;
using Xunit;

public class WeaponTests
{
    /// <summary>
    /// Builds a fire event from the press state, a heat amount and a node id, and dispatches it by
    /// reference through the trigger.
    /// </summary>
    static void Fire(WeaponTriggerState trigger, bool pressed, float heat, int nodeId)
    {
        WeaponFireEvent fireEvent = new WeaponFireEvent { rwr = pressed, rwt = heat, rws = nodeId };
        trigger.__naae50197ae962e18aebbd5e7().Dispatch(ref fireEvent);
    }

    [Fact]
    public void OverheatEngineHeatsDrainsAndClearsThePlayerWeapon()
    {
        Main main = TestGame.Start();
        WeaponTriggerState trigger = main.playerWeapon.triggerState;
        HeatGauge gauge = main.heatGauge;
        gauge.__n5b2724059d38e0909627f80a(true);
        // A press with heat 0.5 sets the trigger's value to 0.5, marks it active and clears the
        // gauge flag that was set just above.
        Fire(trigger, true, 0.5f, Main.PlayerWeaponEntityId);
        Assert.Equal(0.5f, trigger.__n1ee17263c970bbd773bcb60d());
        Assert.True(trigger.__n5b1d3464aee73f01235f70b4());
        Assert.False(gauge.GetFlag());
        TestGame.RunFrames(2);
        // Two frames with one active weapon lower the gauge to 0.98, the same 0.01 per frame seen
        // with the rebuilt gauge of 1 below; the parameter read next holds 0.02, the amount
        // drained so far.
        Assert.Equal(0.98f, gauge.__nf688cbfb0447f93440dd1ee9(), 4);
        Assert.Equal(0.02f, Fabric.EventManager.Instance.GetParameter(StringTable.GetString(175702810), StringTable.GetString(175702797)), 4);
        // Releasing the same 0.5 brings the value back to zero, deactivates the trigger and sets
        // the gauge flag again.
        Fire(trigger, false, 0.5f, Main.PlayerWeaponEntityId);
        Assert.Equal(0f, trigger.__n1ee17263c970bbd773bcb60d());
        Assert.False(trigger.__n5b1d3464aee73f01235f70b4());
        Assert.True(gauge.GetFlag());
        TestGame.RunFrames(1);
        // With no active weapon, a further frame leaves the gauge unchanged.
        Assert.Equal(0.98f, gauge.__nf688cbfb0447f93440dd1ee9(), 4);
    }

    [Fact]
    public void OverheatEngineRulesForReleaseEmptyGaugeStunAndSubscription()
    {
        Main main = TestGame.Start();
        WeaponTriggerState trigger = main.playerWeapon.triggerState;
        HeatGauge gauge = main.heatGauge;
        // Stays -1 until the subscriber receives a node id.
        int depleted = -1;
        trigger.__n390e39f45765c4449d9dfbc1().subscribers += (sender, id) => depleted = id;

        // A partial release keeps the flag; a release past zero clamps to zero.
        Fire(trigger, true, 0.5f, Main.PlayerWeaponEntityId);
        Fire(trigger, true, 0.25f, Main.PlayerWeaponEntityId);
        // Presses of 0.5 and 0.25 add up to 0.75, so releasing 0.25 leaves 0.5 and the flag stays
        // clear.
        Fire(trigger, false, 0.25f, Main.PlayerWeaponEntityId);
        Assert.Equal(0.5f, trigger.__n1ee17263c970bbd773bcb60d());
        Assert.False(gauge.GetFlag());
        Fire(trigger, false, 2f, Main.PlayerWeaponEntityId);
        Assert.Equal(0f, trigger.__n1ee17263c970bbd773bcb60d());
        Assert.True(gauge.GetFlag());

        // An empty gauge deactivates the weapon and dispatches its node id.
        Fire(trigger, true, 0.5f, Main.PlayerWeaponEntityId);
        // With the gauge set to zero, the next frame deactivates the weapon and passes its id to
        // the subscriber.
        gauge.__ne9c0cf7ab1cf2cedf7668964(0f);
        TestGame.RunFrames(1);
        Assert.False(trigger.__n5b1d3464aee73f01235f70b4());
        Assert.Equal(Main.PlayerWeaponEntityId, depleted);

        // Stunned or unknown nodes leave the flag unchanged.
        gauge.__n5b2724059d38e0909627f80a(true);
        // Id 999 matches no weapon and the next press comes from a stunned weapon, so the flag set
        // above survives both events.
        Fire(trigger, true, 0.5f, 999);
        main.playerWeapon.stunned = true;
        Fire(trigger, true, 0.5f, Main.PlayerWeaponEntityId);
        Assert.True(gauge.GetFlag());

        // Without a gauge an active weapon and its fire events leave it alone until another is built.
        main.playerWeapon.stunned = false;
        main.enginesRoot.RemoveEntity(Main.HeatGaugeEntityId);
        TestGame.RunFrames(1);
        Fire(trigger, false, 2f, Main.PlayerWeaponEntityId);
        Fire(trigger, true, 0.5f, Main.PlayerWeaponEntityId);
        // The release of 2 clamps the value to zero and the press makes the weapon active again;
        // one frame after the new gauge of 1 is built it reads 0.99.
        HeatGauge next = new HeatGauge(1f);
        main.enginesRoot.BuildEntity(Main.HeatGaugeEntityId, new HeatGaugeEntityDescriptor(next));
        TestGame.RunFrames(1);
        Assert.Equal(0.99f, next.__nf688cbfb0447f93440dd1ee9(), 4);

        // A weapon that does not overheat is never subscribed; a removed one is unsubscribed.
        WeaponImplementor cold = new GameObject("Cold").AddComponent<WeaponImplementor>();
        cold.overheats = false;
        // This weapon has overheats set to false, so its press should leave its trigger untouched.
        main.enginesRoot.BuildEntity(702, new WeaponEntityDescriptor(cold));
        Fire(cold.triggerState, true, 0.5f, 702);
        main.enginesRoot.RemoveEntity(Main.PlayerWeaponEntityId);
        Fire(trigger, true, 0.5f, Main.PlayerWeaponEntityId);
        // The cold trigger stays at 0 and the removed player weapon stays at the 0.5 from before,
        // so neither press changed its value.
        Assert.Equal(0f, cold.triggerState.__n1ee17263c970bbd773bcb60d());
        Assert.Equal(0.5f, trigger.__n1ee17263c970bbd773bcb60d());
    }

    /// <summary>
    /// AddWeaponView registers TargetId against WeaponId, the id the fader and view message use.
    /// </summary>
    const int TargetId = 5;
    const int WeaponId = 50;
    static readonly string FloatName = StringTable.GetString(175702921);

    /// <summary>
    /// Creates a weapon object with two materials and five effect components, registers it with the
    /// validator, view provider and visibility checker, then raises a view-added message carrying
    /// the mesh renderer and root; returns the materials the fader will change.
    /// </summary>
    static Material[] AddWeaponView(Main main)
    {
        GameObject root = new GameObject("Weapon");
        MeshRenderer mesh = root.AddComponent<MeshRenderer>();
        mesh.materials = new[] { new Material(Shader.Find("a")), new Material(Shader.Find("b")) };
        root.AddComponent<TrailRenderer>();
        root.AddComponent<ParticleSystemRenderer>();
        root.AddComponent<UILabel>();
        root.AddComponent<XWeaponTrail>();
        root.AddComponent<HeadLightSwitch>();
        main.container.Build<TargetValidatorService>().Register(TargetId, WeaponId);
        main.container.Build<WeaponViewProvider>().Register(WeaponId, root);
        main.container.Build<WeaponVisibilityChecker>().SetVisible(TargetId, true);
        FasterList<Renderer> renderers = new FasterList<Renderer>();
        renderers.Add(mesh);
        main.container.Build<ViewEventBus>().RaiseViewAdded(new ViewAddedMessage { tgr = new ViewData { aipg = WeaponId, aipf = renderers, aioz = root } });
        return mesh.materials;
    }

    /// <summary>
    /// Reads the enabled state of the five effect components in a fixed order, so a test can assert
    /// they are all off or all on.
    /// </summary>
    static bool[] Effects()
    {
        GameObject root = GameObject.Find("Weapon");
        return new[] { root.GetComponent<TrailRenderer>().enabled, root.GetComponent<ParticleSystemRenderer>().enabled, root.GetComponent<UILabel>().enabled, root.GetComponent<XWeaponTrail>().enabled, root.GetComponent<HeadLightSwitch>().enabled };
    }

    /// <summary>
    /// Starts a one-second fade in whose callback checks the weapon id, swaps in the fade shader
    /// and records each material, so the returned list shows which materials reached that callback.
    /// </summary>
    static List<Material> Show(Main main, Shader fadeShader)
    {
        List<Material> halfway = new List<Material>();
        main.weaponTrailFader.ShowWeapon(1f, WeaponId, (material, id) =>
        {
            Assert.Equal(WeaponId, id);
            material.shader = fadeShader;
            halfway.Add(material);
        });
        return halfway;
    }

    [Fact]
    public void WeaponTrailFaderFadesInAndHidingReversesIt()
    {
        Main main = TestGame.Start();
        Material[] materials = AddWeaponView(main);
        Shader a = materials[0].shader;
        Shader fade = Shader.Find("fade");
        List<Material> halfway = Show(main, fade);
        TestGame.RunFrames(1);
        // After one frame the effects are off and the fade value has risen by 0.04.
        Assert.All(Effects(), Assert.False);
        Assert.Equal(0.04f, materials[1].GetFloat(FloatName), 4);
        TestGame.RunFrames(20);
        // Twenty-one frames at 0.04 give 0.84.
        Assert.Equal(0.84f, materials[0].GetFloat(FloatName), 4);
        TestGame.RunFrames(14);
        // By frame 35 both materials have reached the callback and wear the fade shader, while the
        // value has fallen back to between 0.2 and 0.5.
        Assert.Equal(materials, halfway);
        Assert.Same(fade, materials[0].shader);
        float before = materials[0].GetFloat(FloatName);
        Assert.InRange(before, 0.2f, 0.5f);

        main.weaponTrailFader.HideWeapon(1f, WeaponId);
        TestGame.RunFrames(1);
        Assert.True(materials[0].GetFloat(FloatName) < before);
        Assert.Same(fade, materials[0].shader);
        // Once the fade out ends, the original shader is back, the effects are on, the trail has
        // been cleared once and the value is 0.
        TestGame.RunFrames(50);
        Assert.Same(a, materials[0].shader);
        Assert.All(Effects(), Assert.True);
        Assert.Equal(1, GameObject.Find("Weapon").GetComponent<TrailRenderer>().clearCount);
        Assert.Equal(0f, materials[1].GetFloat(FloatName));

        // A hide in the fade in's first half turns its effects back on.
        Show(main, fade);
        TestGame.RunFrames(5);
        main.weaponTrailFader.HideWeapon(1f, WeaponId);
        TestGame.RunFrames(1);
        Assert.All(Effects(), Assert.True);
        Assert.Same(a, materials[0].shader);
    }

    [Fact]
    public void WeaponTrailFaderResetsAtOnceAndStopsForAnInvisibleWeapon()
    {
        Main main = TestGame.Start();
        Material[] materials = AddWeaponView(main);
        Shader b = materials[1].shader;
        Show(main, Shader.Find("fade"));
        TestGame.RunFrames(35);
        // A show in the fade out's first half keeps the trails that the fade switched off.
        main.weaponTrailFader.HideWeapon(1f, WeaponId);
        TestGame.RunFrames(1);
        Show(main, Shader.Find("fade"));
        TestGame.RunFrames(1);
        // The reset is checked without running a frame: original shader, effects on, value 0, and
        // three more frames leave the value at 0.
        main.container.Build<WeaponEventBus>().RaiseWeaponReset(TargetId);
        Assert.Same(b, materials[1].shader);
        Assert.All(Effects(), Assert.True);
        Assert.Equal(0f, materials[1].GetFloat(FloatName));
        TestGame.RunFrames(3);
        Assert.Equal(0f, materials[1].GetFloat(FloatName));

        List<Material> halfway = Show(main, Shader.Find("fade"));
        TestGame.RunFrames(5);
        float stopped = materials[0].GetFloat(FloatName);
        // Hiding the target stops the fade: the value freezes, no material reaches the callback
        // and the effects stay off.
        main.container.Build<WeaponVisibilityChecker>().SetVisible(TargetId, false);
        TestGame.RunFrames(40);
        Assert.Empty(halfway);
        Assert.Equal(stopped, materials[0].GetFloat(FloatName));
        Assert.All(Effects(), Assert.False);
    }

    [Fact]
    public void PeriodicUpdateTickerStepsOnlyWhenCheckAndGameStateHold()
    {
        Main main = TestGame.Start();
        WeaponController controller = main.weaponController;
        TestGame.RunFrames(1);
        Assert.Equal(0, controller.steps);
        // With periodicCheck at 0 nothing steps; at 1 the controller steps once per frame, and a
        // different game state stops it.
        controller.periodicCheck = 1;
        TestGame.RunFrames(2);
        Assert.Equal(2, controller.steps);
        GameStateService.vmk().SetState("other");
        TestGame.RunFrames(1);
        Assert.Equal(2, controller.steps);
    }
}
