using System.Collections.Generic;
using Simulation.Hardware.Weapons;
using Svelto.DataStructures;
using UnityEngine;
using Xft;
using Xunit;

public class WeaponTests
{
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
        Fire(trigger, true, 0.5f, Main.PlayerWeaponEntityId);
        Assert.Equal(0.5f, trigger.__n1ee17263c970bbd773bcb60d());
        Assert.True(trigger.__n5b1d3464aee73f01235f70b4());
        Assert.False(gauge.GetFlag());
        TestGame.RunFrames(2);
        Assert.Equal(0.98f, gauge.__nf688cbfb0447f93440dd1ee9(), 4);
        Assert.Equal(0.02f, Fabric.EventManager.Instance.GetParameter(StringTable.GetString(175702810), StringTable.GetString(175702797)), 4);
        Fire(trigger, false, 0.5f, Main.PlayerWeaponEntityId);
        Assert.Equal(0f, trigger.__n1ee17263c970bbd773bcb60d());
        Assert.False(trigger.__n5b1d3464aee73f01235f70b4());
        Assert.True(gauge.GetFlag());
        TestGame.RunFrames(1);
        Assert.Equal(0.98f, gauge.__nf688cbfb0447f93440dd1ee9(), 4);
    }

    [Fact]
    public void OverheatEngineRulesForReleaseEmptyGaugeStunAndSubscription()
    {
        Main main = TestGame.Start();
        WeaponTriggerState trigger = main.playerWeapon.triggerState;
        HeatGauge gauge = main.heatGauge;
        int depleted = -1;
        trigger.__n390e39f45765c4449d9dfbc1().subscribers += (sender, id) => depleted = id;

        // A partial release keeps the flag; a release past zero clamps to zero.
        Fire(trigger, true, 0.5f, Main.PlayerWeaponEntityId);
        Fire(trigger, true, 0.25f, Main.PlayerWeaponEntityId);
        Fire(trigger, false, 0.25f, Main.PlayerWeaponEntityId);
        Assert.Equal(0.5f, trigger.__n1ee17263c970bbd773bcb60d());
        Assert.False(gauge.GetFlag());
        Fire(trigger, false, 2f, Main.PlayerWeaponEntityId);
        Assert.Equal(0f, trigger.__n1ee17263c970bbd773bcb60d());
        Assert.True(gauge.GetFlag());

        // An empty gauge deactivates the weapon and dispatches its node id.
        Fire(trigger, true, 0.5f, Main.PlayerWeaponEntityId);
        gauge.__ne9c0cf7ab1cf2cedf7668964(0f);
        TestGame.RunFrames(1);
        Assert.False(trigger.__n5b1d3464aee73f01235f70b4());
        Assert.Equal(Main.PlayerWeaponEntityId, depleted);

        // Stunned or unknown nodes leave the flag unchanged.
        gauge.__n5b2724059d38e0909627f80a(true);
        Fire(trigger, true, 0.5f, 999);
        main.playerWeapon.stunned = true;
        Fire(trigger, true, 0.5f, Main.PlayerWeaponEntityId);
        Assert.True(gauge.GetFlag());

        // A weapon that does not overheat is never subscribed; a removed one is unsubscribed.
        WeaponImplementor cold = new GameObject("Cold").AddComponent<WeaponImplementor>();
        cold.overheats = false;
        main.enginesRoot.BuildEntity(702, new WeaponEntityDescriptor(cold));
        Fire(cold.triggerState, true, 0.5f, 702);
        main.enginesRoot.RemoveEntity(Main.PlayerWeaponEntityId);
        Fire(trigger, true, 0.5f, Main.PlayerWeaponEntityId);
        Assert.Equal(0f, cold.triggerState.__n1ee17263c970bbd773bcb60d());
        Assert.Equal(1.5f, trigger.__n1ee17263c970bbd773bcb60d());
    }

    [Fact]
    public void PeriodicUpdateTickerStepsOnlyWhenCheckAndGameStateHold()
    {
        Main main = TestGame.Start();
        WeaponController controller = main.weaponController;
        TestGame.RunFrames(1);
        Assert.Equal(0, controller.steps);
        controller.periodicCheck = 1;
        TestGame.RunFrames(2);
        Assert.Equal(2, controller.steps);
        GameStateService.vmk().SetState("other");
        TestGame.RunFrames(1);
        Assert.Equal(2, controller.steps);
    }
}
