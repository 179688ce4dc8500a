// The horse levels, built and driven as example/ does: Player_Horse, GameManager and the level's people.
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

// The engine stand-in keeps its scene and clock in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit builds a fresh instance for every test, so this constructor empties Host's static scene
/// and clock before each one.
/// </summary>
public abstract class OnEmptyScene
{
    protected OnEmptyScene() => Host.Reset();

    // A horse level after its first frame.
    protected static HorseScene Level(int level, int horse = 0)
    {
        var s = new HorseScene(level, horse);
        // Scripts on hidden people stay unstarted until they are shown and a later frame runs.
        Host.Frame(1 / 60f);
        return s;
    }
}

public class HorseLevelTests : OnEmptyScene
{

    /// <summary>
    /// On level 0, Collide shows the third ring at once and sets park_int1 to 1. By 2 s the second
    /// cutscene card is up and the rider stands at start point 0. By 4 s the instructions show
    /// without run, and by 6.5 s Levels_Ins1's 3 s wait has ended and play is handed back.
    /// </summary>
    [Fact]
    public void Collide_on_a_ring_level_reveals_the_ring_moves_the_rider_and_gives_play()
    {
        var s = Level(0);
        Trigger(s.rider, "Collide");
        Assert.True(s.Rings[2].activeSelf);
        Assert.Equal(1, s.gm.park_int1);
        Assert.False(s.gm.Horse_Park[0].activeSelf);
        Assert.True(s.gm.CutScene_Canvas.activeSelf);
        Assert.False(s.gm.Player_Control.activeSelf || s.gm.Horse_Button.activeSelf);
        Run(2);
        Assert.True(s.gm.CutScene1_Canvas.activeSelf);
        Assert.Equal(s.gm.Player_Horses_Prefab[0].transform.position, s.rider.transform.position);
        Run(2);
        Assert.True(s.gm.ins_text1.gameObject.activeSelf);
        Assert.False(s.gm.run);
        Run(2.5f);
        Assert.False(s.gm.ins_text1.gameObject.activeSelf);
        Assert.True(s.gm.run && s.gm.Player_Control.activeSelf && s.gm.Horse_Button.activeSelf);
    }

    /// <summary>
    /// On level 2 the rider is never moved, so it stays at the origin where the constructor left
    /// it.
    /// </summary>
    [Fact]
    public void Collide_on_a_danger_level_shows_the_message_and_gives_play_where_the_rider_stands()
    {
        var s = Level(2);
        Trigger(s.rider, "Collide");
        Assert.Equal("Escape the Civilian From Danger", s.gm.ins_text1.text);
        Assert.True(s.Rings[4].activeSelf);
        Run(6.5f);
        Assert.True(s.gm.run);
        Assert.Equal(Vector3.zero, s.rider.transform.position);
    }

    /// <summary>
    /// Level 4 uses cutscene slot 0 with civilian 1, and level 9 uses slot 1 with civilian 4. The
    /// finish line shows at once and the cutscene camera replaces the follow camera by 2 s, giving
    /// it back by 7 s. The looker points by 4.5 s, and the running thief shows by 9.5 s while run
    /// waits until 11 s.
    /// </summary>
    [Theory]
    [InlineData(4, 0, 1)]
    [InlineData(9, 1, 4)]
    public void Collide_on_a_thief_level_runs_the_thief_cutscene_then_gives_play(int level, int i, int civilian)
    {
        var s = Level(level);
        var looker = s.gm.Escape_People[civilian];
        Trigger(s.rider, "Collide");
        Assert.Equal("Escape the Civilian From Thief", s.gm.ins_text1.text);
        Assert.True(s.gm.Finish_Line[level].activeSelf);
        Run(2);
        Assert.True(s.gm.Camera_view[i].activeSelf && looker.activeSelf && s.gm.Thief_People[i].activeSelf);
        Assert.False(s.gm.Players_Horses_Cams[0].activeSelf);
        Assert.Equal("S_Looking_around", looker.GetComponent<Animator>().playing);
        Run(2.5f);
        Assert.Equal("S_pointing_A", looker.GetComponent<Animator>().playing);
        Run(2.5f);
        Assert.False(s.gm.Camera_view[i].activeSelf || looker.activeSelf || s.gm.Thief_People[i].activeSelf);
        Assert.True(s.gm.Players_Horses_Cams[0].activeSelf);
        Run(2.5f);
        Assert.True(s.gm.Thief_Peoplerun[i].activeSelf);
        Assert.False(s.gm.run);
        Run(1.5f);
        Assert.True(s.gm.run);
    }

    /// <summary>
    /// After Collide, each hit deactivates ring p and shows ring p + 1, so four hits take park_int1
    /// from 1 to 5 and show the finish line. A fifth hit leaves park_int1 at 5.
    /// </summary>
    [Fact]
    public void Ring_hits_destroy_the_ring_show_the_next_then_the_finish_line_and_later_hits_do_nothing()
    {
        var s = Level(0);
        Trigger(s.rider, "Collide");
        for (int p = 1; p < 5; p++)
        {
            Assert.False(s.gm.Finish_Line[0].activeSelf);
            Trigger(s.rider, "Ring");
            Assert.False(s.Rings[p].activeSelf);
            Assert.Equal(p + 1, s.gm.park_int1);
            Assert.True(p == 4 || s.Rings[p + 1].activeSelf);
        }
        Assert.True(s.gm.Finish_Line[0].activeSelf);
        Trigger(s.rider, "Ring");
        Assert.Equal(5, s.gm.park_int1);
    }

    [Theory]
    [InlineData(2, 0, 5)]
    [InlineData(4, 2, 2)]
    [InlineData(7, 3, 1)]
    [InlineData(9, 5, 2)]
    public void Ring_hits_show_the_civilian_at_its_ring(int level, int civilian, int at)
    {
        var s = Level(level);
        // No Collide here, so park_int1 counts from 0. On level 7, for example, civilian 3 is
        // hidden at 0 and shows after the first hit.
        while (s.gm.park_int1 < at)
        {
            Assert.False(s.gm.Escape_People[civilian].activeSelf);
            Trigger(s.rider, "Ring");
        }
        Assert.True(s.gm.Escape_People[civilian].activeSelf);
    }

    /// <summary>
    /// With run and civilian 0 forced on, success shows at once and run stays on until between 1.9
    /// s and 2.1 s. At that point the scene switches to horse 1's rotating camera and rescued
    /// civilian 1, and the cutscene cards are gone by 3.1 s.
    /// </summary>
    [Fact]
    public void Final_Point_succeeds_and_turns_to_the_rotating_camera_and_the_rescued_civilian()
    {
        var s = Level(2, 1);
        s.gm.run = true;
        s.gm.Escape_People[0].SetActive(true);
        Trigger(s.rider, "Final_Point");
        Assert.True(s.gm.success && s.gm.success_canvas && s.gm.CutScene_Canvas.activeSelf);
        Assert.False(s.gm.Player_Control.activeSelf || s.gm.Horse_Button.activeSelf || s.gm.Finish_Line[2].activeSelf);
        Run(1.9f);
        Assert.True(s.gm.run);
        Run(0.2f);
        Assert.False(s.gm.run || s.gm.Escape_People[0].activeSelf || s.gm.Players_Horses_Cams[1].activeSelf);
        Assert.True(s.gm.Escape_People1[1].activeSelf && s.gm.Players_Horses_RotateCams[1].activeSelf);
        Run(1);
        Assert.False(s.gm.CutScene_Canvas.activeSelf || s.gm.CutScene1_Canvas.activeSelf);
    }

    [Fact]
    public void Final_Point_on_level_4_stops_run_at_once_and_after_a_fail_gives_no_success()
    {
        var s = Level(4);
        // A fail_canvas that is already set keeps Final_Point from granting success, while run
        // still stops at once.
        s.gm.run = s.gm.fail_canvas = true;
        Trigger(s.rider, "Final_Point");
        Assert.False(s.gm.run || s.gm.success || s.gm.success_canvas);
    }

    [Theory]
    [InlineData(3, 2, "level4h1_0 level4h3_1 level4h4_3")]
    [InlineData(3, 4, "")]
    public void Enemy_heroes_of_the_level_and_horse_are_active(int level, int horse, string heroes)
    {
        var s = new HorseScene(level, 0);
        // The constructor set gameplay.count to 0. Overriding it before the first frame shows that
        // the heroes are picked when that frame runs, and horse 4 matches none.
        gameplay.count = horse;
        Host.Frame(1 / 60f);
        Assert.Equal(heroes, string.Join(" ", s.ActiveHeroes.Select(h => h.name)));
    }

    [Fact]
    public void Civilians_walk_forward_only_while_the_level_runs()
    {
        var s = Level(2);
        var walker = s.gm.Escape_People[0];
        walker.SetActive(true);
        Run(1);
        Assert.Equal(Vector3.zero, walker.transform.position);
        s.gm.run = true;
        Run(1);
        // One second of run moves the walker 25 units along z, checked to two decimals.
        Assert.Equal(25f, walker.transform.position.z, 2);
        Assert.Equal("Walk", walker.GetComponent<Animation>().playing);
    }

    [Fact]
    public void Thief_prays_until_run_then_runs_forward_and_falls_through_its_controller()
    {
        var s = Level(4);
        var thief = s.gm.Thief_Peoplerun[0];
        thief.SetActive(true);
        Run(1);
        Assert.Equal("S_Pray_A", thief.GetComponent<Animator>().playing);
        // Comparing the ToString forms checks at two decimals, which absorbs float error from the
        // per-frame steps.
        Assert.Equal(new Vector3(0, -20, 0).ToString(), thief.transform.position.ToString());
        s.gm.run = true;
        // With run on, a hit tagged CollisionE sets the thief's run flag at once.
        thief.SendMessage("OnCollisionEnter", new Collision(Make("Hit", true, "CollisionE")));
        Assert.True(thief.GetComponent<Thief_Run>().run);
        Run(1);
        Assert.Equal("RM_Run", thief.GetComponent<Animator>().playing);
        // The next second adds 10 along z and another 20 of fall.
        Assert.Equal(new Vector3(0, -40, 10).ToString(), thief.transform.position.ToString());
    }

    [Fact]
    public void Thief_with_its_axis_transform_cleared_or_no_gravity_does_not_fall()
    {
        var s = Level(4);
        var thief = s.gm.Thief_Peoplerun[0];
        var script = thief.GetComponent<Thief_Run>();
        thief.SetActive(true);
        // The thief is now active, so this frame runs its Start and the field changes below come
        // after it.
        Host.Frame(1 / 60f);
        script.YAxisTransform = null;
        script.xAxisGravity = -5;
        var y = thief.transform.position.y;
        Run(1);
        Assert.Equal(0f, script.yAxisGravity);
        Assert.Equal(y, thief.transform.position.y);
    }

    [Fact]
    public void Character_escape_looks_around_from_its_start_then_points()
    {
        var s = Level(4);
        var looker = s.gm.Escape_People[1];
        Character_Escape.look_around = true;
        looker.SetActive(true);
        Host.Frame(1 / 60f);
        Assert.Equal("S_Looking_around", looker.GetComponent<Animator>().playing);
        // look_around is static and is set again before the second frame: the first shown frame
        // plays looking around, the next one pointing.
        Character_Escape.look_around = true;
        Host.Frame(1 / 60f);
        Assert.Equal("S_pointing_A", looker.GetComponent<Animator>().playing);
    }

    [Fact]
    public void Run_button_plays_the_run_clip()
    {
        var s = Level(2);
        s.gm.Escape_People1[0].GetComponent<Character_Run>().Run();
        Assert.Equal("Run", s.gm.Escape_People1[0].GetComponent<Animation>().playing);
    }

    [Fact]
    public void Train_moves_forward_51_units_a_second()
    {
        var s = Level(0);
        var z = s.train.transform.position.z;
        Run(1);
        // Sixty frames of 1/60 s add 51 units along z, checked to two decimals.
        Assert.Equal(51f, s.train.transform.position.z - z, 2);
    }

    [Fact]
    public void Rotator_turns_by_direction_times_speed_degrees_a_second()
    {
        var s = Level(0);
        // Resetting to identity drops the turn made in the first frame, so the second of frames
        // alone must give a quarter turn, with forward ending at x 1, z 0.
        s.spinner.transform.rotation = Quaternion.identity;
        Run(1);
        var facing = s.spinner.transform.rotation * Vector3.forward;
        Assert.Equal(1f, facing.x, 2);
        Assert.Equal(0f, facing.z, 2);
    }
}
