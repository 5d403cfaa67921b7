/*
 * Steps hover machines built by TestGame over a ground box one 0.02 s frame at a time. The tests
 * check rigidbody velocities, heights and blade state against values worked out from the blade
 * data. Ride is the expected settle height and Fall is the velocity one step of gravity adds.
 * Input writes a machine's digital input vector, whose x, y and z these tests use for turning,
 * climbing and moving forward. The tests cover settling, height-factor bands, the cases with no
 * force, thrust and damping, yaw torque, visual effects, and blades or machines that are disabled
 * or removed.
 */
using Simulation.Hardware.Movement.Hovers;
using Svelto.ServiceLayer;
using UnityEngine;
using Xunit;

public class HoverTests
{
    // With the data file's blades (maxHeight 4, tolerance 0.5) and a carry of 800 for a mass of 1000
    // (power 0.8): ground threshold 3.2, ride height 1.6, valid range 1.1..2.1.
    const float Ride = 1.6f;
    /// <summary>
    /// One 0.02 s step of gravity, about -0.196 in velocity per frame.
    /// </summary>
    const float Fall = -9.81f * 0.02f;

    /// <summary>
    /// The fourth component of the vector is always 0.
    /// </summary>
    static void Input(HoverMachineImplementor machine, float x, float y, float z)
    {
        machine.GetComponent<DigitalInputState>().digitalInput = new Vector4(x, y, z, 0f);
    }

    [Fact]
    public void HoverMachineSettlesAtItsRideHeight()
    {
        Main main = TestGame.StartOnGround();
        HoverBladeItem blade = null;
        // Reads the blade item through an items request to confirm Ride: maxHeight 4 × power 0.8 ×
        // 0.5 = 1.6.
        main.container.Build<IServiceRequestFactory>().Create<ItemsRequest>()
            .SetAnswer(new ServiceAnswer<ItemsAnswer>(answer => blade = (HoverBladeItem)answer.GetInventory()[ItemCategory.HoverBlade])).Execute();
        Assert.Equal(Ride, blade.MaxHeight() * 0.8f * 0.5f, 4);
        Rigidbody body = TestGame.HoverMachine(0f, 3f).rb;
        // The lowest point starts at the drop height of 3.
        float lowest = 3f;
        for (int i = 0; i < 400; i++)
        {
            TestGame.RunFrames(1);
            lowest = Mathf.Min(lowest, body.transform.position.y);
        }
        // Dropped from 3, the machine may dip while settling but must stay above 1. After 400
        // frames, 8 s, it must be within 0.02 of Ride and almost at rest.
        Assert.InRange(lowest, 1f, 3f);
        Assert.InRange(body.transform.position.y, Ride - 0.02f, Ride + 0.02f);
        Assert.InRange(body.velocity.magnitude, 0f, 0.02f);
    }

    [Fact]
    public void HeightFactorFollowsItsBands()
    {
        TestGame.StartOnGround();
        // Blade distance and the expected factor f: the lift is 2 f times the weight.
        float[] heights = { 0.55f, 1.35f, 3.05f, 5f, 10f };
        // In one step the vertical velocity changes by (2f − 1) × 0.196, lift minus weight. At
        // 0.55, f is 1.5, giving +0.392. At 5 and 10, above the 3.2 threshold, f is 0, giving just
        // Fall.
        float[] factors = { 1.5f, 0.75f, -0.5f, 0f, 0f };
        HoverMachineImplementor[] machines = new HoverMachineImplementor[heights.Length];
        for (int i = 0; i < heights.Length; i++)
        {
            // Each machine gets its own x, 10 apart.
            machines[i] = TestGame.HoverMachine(10f * i, heights[i]);
        }
        TestGame.RunFrames(1);
        for (int i = 0; i < heights.Length; i++)
        {
            Assert.Equal((2f * factors[i] - 1f) * -Fall, machines[i].rb.velocity.y, 3);
        }
    }

    [Fact]
    public void NoForceWithAnEmptyGroupOrWhenStunnedOrDisabled()
    {
        Main main = TestGame.StartOnGround();
        HoverMachineImplementor held = TestGame.HoverMachine(0f, Ride);
        HoverMachineImplementor emptied = TestGame.HoverMachine(10f, Ride);
        HoverMachineImplementor stunned = TestGame.HoverMachine(20f, Ride);
        HoverMachineImplementor disabled = TestGame.HoverMachine(30f, Ride);
        stunned.stunned = true;
        disabled.functionalsEnabled = false;
        foreach (HoverMachineImplementor machine in new[] { emptied, stunned, disabled })
        {
            Input(machine, 1f, 1f, 1f);
        }
        TestGame.RunFrames(1);
        // With no input at Ride the lift exactly cancels gravity (f = 0.5), so the vertical
        // velocity stays 0.
        Assert.Equal(0f, held.rb.velocity.y, 3);
        Assert.True(emptied.rb.velocity.y > 1f);
        foreach (HoverBladeImplementor blade in emptied.GetComponentsInChildren<HoverBladeImplementor>())
        {
            // Disabling every blade empties this machine's blade group.
            main.enginesRoot.DisableEntity(blade.gameObject.GetInstanceID());
        }
        // Its last step asked for a climb at 1.6: driven now, it would not fall.
        emptied.rb.velocity = Vector3.zero;
        Vector3 spin = emptied.rb.angularVelocity;
        TestGame.RunFrames(1);
        // Only gravity acts: exactly one Fall and unchanged spin, even though the input still asks
        // for a climb.
        Assert.Equal(new Vector3(0f, Fall, 0f), emptied.rb.velocity);
        Assert.Equal(spin, emptied.rb.angularVelocity);
        foreach (HoverMachineImplementor machine in new[] { stunned, disabled })
        {
            // Stunned and disabled machines got no force in either frame, so their velocity is two
            // steps of gravity with no spin.
            Assert.Equal(new Vector3(0f, 2f * Fall, 0f), machine.rb.velocity);
            Assert.Equal(Vector3.zero, machine.rb.angularVelocity);
        }
        stunned.stunned = false;
        TestGame.RunFrames(1);
        // With stunned cleared and up input still set, force returns on the next frame.
        Assert.True(stunned.rb.velocity.y > 1f);
    }

    [Fact]
    public void InputMovesHeightThrustsAndDampsIdleAxes()
    {
        Main main = TestGame.StartOnGround();
        InputService input = main.container.Build<InputService>();
        input.cameraControls = true;
        // The local player's machine follows the camera; the others keep their bodies' axes.
        HoverMachineImplementor body = TestGame.HoverMachine(0f, Ride);
        HoverMachineImplementor camera = TestGame.HoverMachine(10f, Ride);
        camera.localPlayer = true;
        HoverMachineImplementor climber = TestGame.HoverMachine(20f, Ride);
        // At height 20, far above the 3.2 threshold, up input gives no lift and the machine falls.
        HoverMachineImplementor airborne = TestGame.HoverMachine(30f, 20f);
        foreach (HoverMachineImplementor machine in new[] { body, camera })
        {
            // Turned so the body's forward is +x, the camera's +z; the body also slides sideways.
            machine.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
            Input(machine, 0f, 0f, 1f);
        }
        // The body's sideways velocity of 2 on z has no input on that axis and is damped: after
        // ten frames it must lie between 1 and 1.8.
        body.rb.velocity = new Vector3(0f, 0f, 2f);
        Input(climber, 0f, 1f, 0f);
        Input(airborne, 0f, 1f, 0f);
        TestGame.RunFrames(1);
        Assert.True(climber.rb.velocity.y > 1f);
        Assert.True(airborne.rb.velocity.y < 0f);
        TestGame.RunFrames(9);
        Assert.True(body.rb.velocity.x > 1f);
        Assert.InRange(body.rb.velocity.z, 1f, 1.8f);
        Assert.True(camera.rb.velocity.z > 1f);
        // Forward input moves the camera-driven machine along the camera's +z only, with x staying
        // near 0.
        Assert.Equal(0f, camera.rb.velocity.x, 3);
        // 25 steps of up input raise the ride fraction from 0.5 to 0.7 of the threshold 3.2.
        TestGame.RunFrames(15);
        Input(climber, 0f, 0f, 0f);
        TestGame.RunFrames(300);
        // 0.7 × 3.2 = 2.24. After the input is released the new ride height holds, and the machine
        // settles there within 0.03.
        Assert.InRange(climber.transform.position.y, 2.24f - 0.03f, 2.24f + 0.03f);
    }

    [Fact]
    public void YawTorqueFadesPastTheTorqueLimit()
    {
        TestGame.StartOnGround();
        // Spin before the step and the expected change: turn torque 4 * factor (1, 0.5, 0, and 1
        // against the spin) less the alignment resistance 1.6 * the spin past the limit of 2 / 2.
        float[] spins = { 0f, 2.25f, 3f, -3f };
        // Each change is a net change of turn rate per second times the 0.02 step. At spin 0 the
        // full torque of 4 gives 0.08. At spin 3 the turn factor is 0 and a resistance of 0.8
        // alone gives -0.016.
        float[] changes = { 0.08f, 0.036f, -0.016f, 0.128f };
        HoverMachineImplementor[] machines = new HoverMachineImplementor[spins.Length];
        for (int i = 0; i < spins.Length; i++)
        {
            machines[i] = TestGame.HoverMachine(10f * i, Ride);
            machines[i].rb.angularVelocity = new Vector3(0f, spins[i], 0f);
            Input(machines[i], 1f, 0f, 0f);
        }
        TestGame.RunFrames(1);
        for (int i = 0; i < spins.Length; i++)
        {
            Assert.Equal(spins[i] + changes[i], machines[i].rb.angularVelocity.y, 3);
        }
    }

    [Fact]
    public void EffectsSpinTiltAndPlaceTheGroundEffect()
    {
        TestGame.StartOnGround();
        HoverMachineImplementor machine = TestGame.HoverMachine(5f, Ride);
        TestGame.RunFrames(50);
        // Finds the ground effect by its prefab name plus the "(Clone)" suffix Unity adds to
        // instantiated objects.
        GameObject effect = GameObject.Find(StringTable.GetString(175705597) + "(Clone)");
        HoverBladeImplementor blade = machine.GetComponentsInChildren<HoverBladeImplementor>()[0];
        // The effect sits under the machine at x 5, on the ground surface at y 0.
        Assert.Equal(5f, effect.transform.position.x, 3);
        Assert.Equal(0f, effect.transform.position.y, 3);
        foreach (ParticleSystem particles in effect.GetComponentsInChildren<ParticleSystem>())
        {
            // The alpha falls with height: at Ride it is 1 − 1.6 / 7, about 0.77.
            Assert.Equal(1f - Ride / 7f, particles.startColor.a, 2);
        }
        float spin = blade.currentSpinRotation;
        blade.previousThrustPost = blade.thrustTransform.position;
        machine.rb.velocity = new Vector3(5f, 0f, 0f);
        TestGame.RunFrames(1);
        // The expected spin rate is 360 + 25 + 100 = 485 per second, so one 0.02 s step adds 9.7.
        Assert.Equal(spin + (360f + 25f + 100f) * 0.02f, blade.currentSpinRotation, 1);
        // Moving at +5 on x tilts the blade's forward slightly toward −x.
        Assert.InRange(blade.orientation.forward.x, -0.02f, -0.005f);
        machine.transform.position = new Vector3(5f, 50f, 0f);
        TestGame.RunFrames(1);
        // At height 50 the effect is hidden; back at Ride it is shown again.
        Assert.False(effect.activeSelf);
        machine.transform.position = new Vector3(5f, Ride, 0f);
        TestGame.RunFrames(1);
        Assert.True(effect.activeSelf);
    }

    [Fact]
    public void DisabledBladesLeaveBothGroupsAndRemovedMachinesStop()
    {
        Main main = TestGame.StartOnGround();
        HoverMachineImplementor machine = TestGame.HoverMachine(0f, Ride);
        HoverBladeImplementor blade = machine.GetComponentsInChildren<HoverBladeImplementor>()[0];
        TestGame.RunFrames(1);
        main.enginesRoot.DisableEntity(blade.gameObject.GetInstanceID());
        // A disabled blade is in neither group, so its distance is not measured again (it stays
        // -1) and its spin does not advance.
        blade.distanceToGround = -1f;
        float spin = blade.currentSpinRotation;
        TestGame.RunFrames(1);
        Assert.Equal(-1f, blade.distanceToGround);
        Assert.Equal(spin, blade.currentSpinRotation);
        main.enginesRoot.EnableEntity(blade.gameObject.GetInstanceID());
        TestGame.RunFrames(1);
        // Once re-enabled, the blade measures about 1.6 to the ground again, its spin resumes and
        // the effect exists.
        Assert.Equal(Ride, blade.distanceToGround, 1);
        Assert.True(blade.currentSpinRotation > spin);
        Assert.NotNull(GameObject.Find(StringTable.GetString(175705597) + "(Clone)"));
        main.enginesRoot.RemoveEntity(machine.gameObject.GetInstanceID());
        spin = blade.currentSpinRotation;
        Vector3 velocity = machine.rb.velocity;
        TestGame.RunFrames(1);
        // Removing the machine removes the effect, stops the blade's spin and leaves only gravity
        // acting on the body.
        Assert.Null(GameObject.Find(StringTable.GetString(175705597) + "(Clone)"));
        Assert.Equal(spin, blade.currentSpinRotation);
        Assert.Equal(velocity.y + Fall, machine.rb.velocity.y, 4);
    }
}
