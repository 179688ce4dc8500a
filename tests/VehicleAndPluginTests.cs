// The ATV and car levels as example/ builds them, and the scripts that stand alone in a scene.
using StartApp;
using UnityEngine;
using Xunit;
using static Scene;

public class VehicleAndPluginTests : OnEmptyScene
{
    static VehicleScene Vehicle(bool car)
    {
        var s = new VehicleScene(car);
        // One frame runs the vehicle script's Start before any zone is entered.
        Host.Frame(1 / 60f);
        return s;
    }

    /// <summary>
    /// The ATV and the car differ only in the high height and the far and near distances. Each pass
    /// takes an H zone and then its L zone, first with the H1/L1 labels and then with H2/L2.
    /// </summary>
    [Theory]
    [InlineData(false, 15f, 21f, 11f)]
    [InlineData(true, 20f, 28f, 16f)]
    public void Height_zones_set_the_angle_at_once_step_height_and_distance_and_swap_the_labels(bool car, float top, float far, float near)
    {
        var s = Vehicle(car);
        for (int i = 0; i < 4; i += 2)
        {
            Trigger(s.vehicle, i == 0 ? "Cam_Height_H" : "Cam_Height_H1");
            Assert.Equal(45f, s.Chase.Angle);
            Assert.False(s.labels[i].activeSelf);
            Assert.True(s.labels[i + 1].activeSelf);
            Run(0.4f);
            // After 0.4 s the height is past its low value of 3 but still at least 1 below the
            // top, so it moves gradually.
            Assert.InRange(s.Chase.height, 3.1f, top - 1);
            Run(2.6f);
            Assert.Equal(top, s.Chase.height, 1);
            Assert.Equal(far, s.Chase.distance, 1);
            Trigger(s.vehicle, i == 0 ? "Cam_Height_L" : "Cam_Height_L1");
            Assert.Equal(20f, s.Chase.Angle);
            Assert.True(s.labels[i].activeSelf);
            Assert.False(s.labels[i + 1].activeSelf);
            Run(3);
            Assert.Equal(3f, s.Chase.height, 1);
            Assert.Equal(near, s.Chase.distance, 1);
        }
    }

    /// <summary>
    /// Control goes at once. The chase camera is still on at 0.9 s and has been swapped for the
    /// rotating one by 1.1 s, with drag 10, and the body freezes only by 1.6 s. The ATV fails
    /// through a FailCollider trigger, the car through a collision.
    /// </summary>
    [Theory]
    [InlineData(false, "Final_Point")]
    [InlineData(true, "Final_Point")]
    [InlineData(false, "FailCollider")]
    [InlineData(true, "collision")]
    public void Finish_or_fail_cuts_control_then_swaps_the_camera_drags_and_freezes(bool car, string how)
    {
        var s = Vehicle(car);
        var body = s.vehicle.GetComponent<Rigidbody>();
        if (how == "collision")
            s.vehicle.SendMessage("OnCollisionEnter", new Collision(Make("Enemy", true, "FailCollider")));
        else
            Trigger(s.vehicle, how);
        Assert.False(s.gm.Player_Control.activeSelf);
        Assert.Equal(how == "Final_Point", s.gm.success && s.gm.success_canvas);
        Assert.Equal(how != "Final_Point", s.gm.fail && s.gm.fail_canvas);
        Run(0.9f);
        Assert.True(s.cam.activeSelf);
        Run(0.2f);
        Assert.False(s.cam.activeSelf);
        Assert.True(s.rotateCam.activeSelf);
        Assert.Equal(10f, body.drag);
        Assert.Equal(RigidbodyConstraints.None, body.constraints);
        Run(0.5f);
        Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void The_first_outcome_wins(bool car)
    {
        var s = Vehicle(car);
        Trigger(s.vehicle, "FailCollider");
        Trigger(s.vehicle, "Final_Point");
        Assert.False(s.gm.success || s.gm.success_canvas);
        // The second vehicle is built without a reset, so the first scene's objects stay in Host
        // beside it.
        s = Vehicle(car);
        Trigger(s.vehicle, "Final_Point");
        Trigger(s.vehicle, "FailCollider");
        Assert.False(s.gm.fail || s.gm.fail_canvas);
    }

    [Fact]
    public void Back_key_quits_when_the_ad_plugin_does_not_handle_it()
    {
        // adRequested is static and Host.Reset does not clear it, so it is cleared by hand first.
        StartAppWrapper.adRequested = false;
        Level(0);
        Assert.True(StartAppWrapper.adRequested);
        Host.Frame(1 / 60f);
        Assert.False(Host.quit);
        // A frame without a released key does not quit; the release counts only in the frame that
        // follows it.
        Host.ReleaseKey(KeyCode.Escape);
        Host.Frame(1 / 60f);
        Assert.True(Host.quit);
    }

    [Fact]
    public void Enemy_horse_finds_the_game_manager()
    {
        var s = Level(0);
        var horse = (Enemy_Horse)Object.FindObjectOfType(typeof(Enemy_Horse));
        // Gameplay is private, so it is read by reflection.
        Assert.Same(s.gm, typeof(Enemy_Horse).GetField("Gameplay", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(horse));
    }
}
