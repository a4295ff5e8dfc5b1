/*
 * Runs the game's scripts one at a time on the stubbed engine and checks what each one visibly
 * changes, using xUnit. Host keeps the scene, clock and keys in static state, so the assembly
 * attribute turns off parallel runs and each test starts from Host.Clear. Helpers build the canvas
 * with hidden dialogs, a task zone with ten disabled buttons, and score targets. Each test then
 * stands in for physics by sending trigger and collision messages by name, and moves time with
 * Host.Frame so that Start, Update, Invokes, coroutines and timed Destroys fall due.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
    /// <summary>
    /// One frame's length; a Frame(Dt) mostly serves to run Start once, or Update once.
    /// </summary>
    const float Dt = 1 / 60f;
    readonly GameObject player;
    readonly Collider playerCollider;

    /// <summary>
    /// xUnit builds a new instance for each test, so the scene is cleared before the player is
    /// made. Otherwise the player would join objects left over from the last test.
    /// </summary>
    public ScriptTests()
    {
        Host.Clear();
        player = Obj("Player", "Player");
        playerCollider = player.AddComponent<BoxCollider>();
    }

    /// <summary>
    /// The tag is set after the constructor has already added the object to Host.scene.
    /// </summary>
    static GameObject Obj(string name, string tag = "Untagged") => new GameObject(name) { tag = tag };

    /// <summary>
    /// An inactive object is skipped by Find and by FindGameObjectWithTag, and Host runs none of
    /// its behaviours.
    /// </summary>
    static GameObject Hidden(string name)
    {
        var go = Obj(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Gives a collider on a separate object, tagged as asked, so a test can touch a zone with
    /// something that is not the player.
    /// </summary>
    static Collider Other(string tag = "Untagged") => Obj("Other", tag).AddComponent<BoxCollider>();

    /// <summary>
    /// Checks each axis to three decimals, because quaternion rotation leaves float rounding, for
    /// example a 90° turn built from sin 45° and cos 45°.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
        Assert.Equal(expected.z, actual.z, 3);
    }

    /// <summary>
    /// The dialogs start hidden, so activeSelf on each one shows which of them a script opened.
    /// </summary>
    static UIScript Canvas()
    {
        var ui = Obj("UICanvas", "Canvas").AddComponent<UIScript>();
        ui.taskBar = Hidden("TaskBar");
        ui.taskText = ui.taskBar.AddComponent<Text>();
        ui.successDialog = Hidden("SuccessDialog");
        ui.failedDialog = Hidden("FailedDialog");
        return ui;
    }

    /// <summary>
    /// Fills the caller's array in place. Buttons are parented to the "MC" object in order, so
    /// index i is child i. The final frame runs ShowTask's Start before any message is sent.
    /// </summary>
    static ShowTask TaskZone(TweenScale[] buttons, params string[] flags)
    {
        var mc = Obj("MC", "MC");
        for (int i = 0; i < buttons.Length; i++)
        {
            var button = Obj("Button" + i);
            button.transform.parent = mc.transform;
            buttons[i] = button.AddComponent<TweenScale>();
            buttons[i].enabled = false;
        }
        var zone = Obj("TaskZone");
        zone.AddComponent<BoxCollider>();
        var task = zone.AddComponent<ShowTask>();
        task.task = "Find the key";
        foreach (var flag in flags)
            typeof(ShowTask).GetField(flag).SetValue(task, true);
        Host.Frame(Dt);
        return task;
    }

    /// <summary>
    /// Gives the indices of the enabled buttons in ascending order, for example {7}.
    /// </summary>
    static int[] Enabled(TweenScale[] buttons) => Enumerable.Range(0, buttons.Length).Where(i => buttons[i].enabled).ToArray();

    /// <summary>
    /// Each row gives the expected button and its flags: lock 7, punch 9, roll 3, jump 8. With two
    /// flags, the first one listed wins, as in lock beating punch.
    /// </summary>
    [Theory]
    [InlineData(7, "isLock", "isPunch")]
    [InlineData(9, "isPunch", "isRoll")]
    [InlineData(3, "isRoll", "isJump")]
    [InlineData(8, "isJump")]
    public void ShowTask_shows_the_hint_once_and_animates_the_first_flagged_button_for_two_seconds(int button, params string[] flags)
    {
        var ui = Canvas();
        var buttons = new TweenScale[10];
        var task = TaskZone(buttons, flags);
        // The collider is on an untagged hand under the player, so the test expects ShowTask to
        // know the player through the collider's root.
        var hand = Obj("Hand");
        hand.transform.parent = player.transform;

        task.gameObject.SendMessage("OnTriggerEnter", hand.AddComponent<BoxCollider>());

        Assert.True(ui.taskBar.activeSelf);
        Assert.Equal("Find the key", ui.taskText.text);
        // The zone's collider is switched off, so the hint shows only once.
        Assert.False(task.GetComponent<BoxCollider>().enabled);
        Assert.Equal(new[] { button }, Enabled(buttons));
        // The message came at time Dt. A two-second timer falls due at Dt+2: it has not fired by
        // Dt+1.9 and has fired by Dt+2.1.
        Host.Frame(1.9f);
        Assert.Equal(new[] { button }, Enabled(buttons));
        Host.Frame(0.2f);
        Assert.Empty(Enabled(buttons));
    }

    [Fact]
    public void ShowTask_keeps_the_action_button_on_and_ignores_other_objects()
    {
        var ui = Canvas();
        var buttons = new TweenScale[10];
        var task = TaskZone(buttons, "isAction", "isRoll");

        // A collider that is not the player's leaves the zone untouched and still armed.
        task.gameObject.SendMessage("OnTriggerEnter", Other());
        Assert.False(ui.taskBar.activeSelf);
        Assert.True(task.GetComponent<BoxCollider>().enabled);
        Assert.Empty(Enabled(buttons));

        task.gameObject.SendMessage("OnTriggerEnter", playerCollider);
        // Five seconds is well past the two-second limit, yet button 4 stays on. With isAction
        // set, the roll button is not used.
        Host.Frame(5);
        Assert.Equal(new[] { 4 }, Enabled(buttons));
    }

    /// <summary>
    /// Every target built here shares one counter and one label, so the points add up across
    /// targets.
    /// </summary>
    static add_pointtarget Target(GameObject tasks, Text cp)
    {
        var target = Obj("Target").AddComponent<add_pointtarget>();
        target.Tasks = tasks;
        target.cp = cp;
        return target;
    }

    [Fact]
    public void Target_scores_a_bullet_hit_and_the_tenth_point_opens_success()
    {
        var ui = Canvas();
        var tasks = Obj("Tasks");
        var score = tasks.AddComponent<GameManager>();
        var cp = Obj("Score").AddComponent<Text>();
        var bullet = new Collision { gameObject = Obj("Bullet", "bullet") };
        // Starting at 8, the first hit makes 9 with no dialog and the second makes 10, which opens
        // the success dialog.
        score.currentPointCounter = 8;

        Target(tasks, cp).gameObject.SendMessage("OnCollisionEnter", bullet);
        // The stub's Destroy takes the target out of the scene at once, so Find sees no "Target".
        Assert.Null(GameObject.Find("Target"));
        Assert.Equal(9, score.currentPointCounter);
        Assert.Equal("9", cp.text);
        Assert.False(ui.successDialog.activeSelf);

        Target(tasks, cp).gameObject.SendMessage("OnCollisionEnter", bullet);
        Assert.Equal("10", cp.text);
        Assert.True(ui.successDialog.activeSelf);
    }

    [Fact]
    public void Target_takes_no_point_from_another_tag_or_from_Destory()
    {
        var tasks = Obj("Tasks");
        var score = tasks.AddComponent<GameManager>();
        var cp = Obj("Score").AddComponent<Text>();
        var target = Target(tasks, cp);

        // An untagged object scores nothing, and the label keeps its initial null because nothing
        // wrote to it.
        target.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = Obj("Rock") });
        Assert.NotNull(GameObject.Find("Target"));
        Assert.Null(cp.text);

        // Calling Destory directly removes the target but adds no point. It still writes the
        // current count, "0", to the label.
        target.Destory();
        Assert.Null(GameObject.Find("Target"));
        Assert.Equal(0, score.currentPointCounter);
        Assert.Equal("0", cp.text);
    }

    [Fact]
    public void Cube_deactivates_two_seconds_after_the_player_leaves_and_only_the_player()
    {
        var cube = Obj("Cube");
        cube.AddComponent<deactivate_cube>();

        // The rock leaves at time 0. If that had started a timer, the timer would have fired by
        // 2.9 and the check at 2.9 would fail. The player leaves at 1, so the cube goes off
        // between 2.9 and 3.1.
        cube.SendMessage("OnCollisionExit", new Collision { gameObject = Obj("Rock") });
        Host.Frame(1);
        cube.SendMessage("OnCollisionExit", new Collision { gameObject = player });
        Host.Frame(1.9f);
        Assert.True(cube.activeSelf);
        Host.Frame(0.2f);
        Assert.False(cube.activeSelf);
    }

    [Fact]
    public void Shooting_zone_arms_the_crosshair_while_the_player_is_inside()
    {
        var zone = Obj("ShootZone");
        var shoot = zone.AddComponent<detect_shoot>();
        shoot.Crosshair = Hidden("Crosshair");

        // Entering arms shooting and shows the crosshair; leaving undoes both.
        zone.SendMessage("OnTriggerEnter", playerCollider);
        Assert.True(shoot.can_shoot);
        Assert.True(shoot.Crosshair.activeSelf);

        zone.SendMessage("OnTriggerExit", playerCollider);
        Assert.False(shoot.can_shoot);
        Assert.False(shoot.Crosshair.activeSelf);
    }

    [Fact]
    public void Platform_sinks_a_step_behind_its_point_once_the_player_lands()
    {
        var platform = Obj("Platform");
        platform.transform.localPosition = new Vector3(0, 1, 0);
        var sink = platform.AddComponent<float_obj>();
        // This frame runs Start, and the rock hit after it leaves the recorded point at y = 1.
        Host.Frame(Dt);

        platform.SendMessage("OnCollisionEnter", new Collision { gameObject = Obj("Rock") });
        Host.Frame(Dt);
        Assert.Equal(1f, sink.position.y);

        platform.SendMessage("OnCollisionEnter", new Collision { gameObject = player });
        // By the asserted values, the point drops 0.002 each frame while the platform moves to the
        // point's previous value. Frame one after landing gives platform 1 and point 0.998; frame
        // two gives 0.998 and 0.996.
        Host.Frame(Dt);
        Assert.Equal(1f, platform.transform.localPosition.y);
        Host.Frame(Dt);
        Assert.Equal(0.998f, platform.transform.localPosition.y, 5);
        Assert.Equal(0.996f, sink.position.y, 5);
    }

    /// <summary>
    /// The same check serves both deadly scripts: another object does not fail the player, and the
    /// player opens the failed dialog.
    /// </summary>
    void Deadly<T>() where T : MonoBehaviour, new()
    {
        var ui = Canvas();
        var zone = Obj("Deadly");
        zone.AddComponent<T>();

        zone.SendMessage("OnTriggerEnter", Other());
        Assert.False(ui.failedDialog.activeSelf);
        zone.SendMessage("OnTriggerEnter", playerCollider);
        Assert.True(ui.failedDialog.activeSelf);
    }

    [Fact]
    public void Gameover_zone_fails_the_player() => Deadly<gameover_script>();

    [Fact]
    public void Player_detection_fails_the_player() => Deadly<player_detection>();

    /// <summary>
    /// The layer sits at index 1, so the full dotted name logs 1, while "Grounded" alone matches no
    /// entry and logs -1.
    /// </summary>
    [Theory]
    [InlineData("Base Layer.Grounded.Free Movement", "1")]
    [InlineData("Grounded", "-1")]
    public void Get_animator_logs_the_layer_index_at_start(string layer, string logged)
    {
        player.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController { layers = new[] { "Base Layer", layer } };
        player.AddComponent<get_animator>();
        var log = new StringWriter();
        // Debug.Log writes to Console in the stub, so the output is captured here. It is restored
        // in finally, so later tests still print even if Frame throws.
        var console = Console.Out;
        Console.SetOut(log);
        try
        {
            Host.Frame(Dt);
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Equal(logged, log.ToString().Trim());
    }

    [Fact]
    public void Gun_fires_a_bullet_from_its_pose_on_u_and_removes_it_three_seconds_later()
    {
        var audio = player.AddComponent<AudioSource>();
        var bullet = Obj("Bullet", "bullet");
        bullet.AddComponent<Rigidbody>();
        var camera = Obj("Camera");
        camera.AddComponent<Camera>();
        var gun = Obj("Gun");
        gun.transform.position = new Vector3(1, 2, 3);
        // Euler(0, 90, 0) turns forward (0,0,1) into (1,0,0), so the shot should fly along +x.
        gun.transform.rotation = Quaternion.Euler(0, 90, 0);
        var gs = gun.AddComponent<gunscr>();
        gs.Bullets = bullet;
        gs.NCamera = camera;
        gs.Player = player;
        // With no key pressed, the first frame runs Start only and fires nothing.
        Host.Frame(Dt);
        Assert.Null(GameObject.Find("Bullet(Clone)"));

        // The key counts only during the next Frame, because Frame moves pressed into keys and
        // then starts a new empty set.
        Host.PressKey("u");
        Host.Frame(Dt);
        var shot = GameObject.Find("Bullet(Clone)");
        Assert.True(audio.isPlaying);
        Near(new Vector3(1, 2, 3), shot.transform.position);
        Near(new Vector3(1, 0, 0), shot.transform.forward);
        // The stub's AddForce adds straight to velocity, so this is a push of 2000 along the gun's
        // forward.
        Near(new Vector3(2000, 0, 0), shot.GetComponent<Rigidbody>().velocity);
        // Fired at 2·Dt, the clone is due to go at 2·Dt+3: it is still there at 2·Dt+2.9 and gone
        // at 2·Dt+3.1.
        Host.Frame(2.9f);
        Assert.NotNull(GameObject.Find("Bullet(Clone)"));
        Host.Frame(0.2f);
        Assert.Null(GameObject.Find("Bullet(Clone)"));
    }

    [Fact]
    public void Jump_plays_its_sound()
    {
        var audio = player.AddComponent<AudioSource>();
        var jump = player.AddComponent<jumpsound>();
        // The stub's PlayOneShot sets isPlaying only for a non-null clip, so a clip is assigned.
        jump.slipp = new AudioClip();

        jump.jump();
        Assert.True(audio.isPlaying);
    }

    [Fact]
    public void Ball_with_move_l_turns_then_pushes_along_its_local_right_each_frame()
    {
        var ball = Obj("Ball");
        var body = ball.AddComponent<Rigidbody>();
        var balls = ball.AddComponent<moving_balls>();
        balls.speed = 90;
        Host.Frame(Dt);
        // With move_l off, a frame leaves the body at rest.
        Assert.Equal(Vector3.zero, body.velocity);

        balls.move_l = true;
        Host.Frame(Dt);
        // With speed 90, each frame turns the ball 90° about z and adds 5 along its local right.
        // Right (1,0,0) becomes (0,1,0) after one turn, giving (0,5,0). After two turns it is
        // (-1,0,0), and the velocity adds up to (-5,5,0).
        Near(new Vector3(0, 5, 0), body.velocity);
        Host.Frame(Dt);
        Near(new Vector3(-5, 5, 0), body.velocity);
    }

    [Fact]
    public void Mud_quarters_the_joystick_while_the_player_is_inside()
    {
        var joy = Obj("Joystick").AddComponent<InvectorJoystick>();
        player.AddComponent<mud_enter>().joystick = joy.gameObject;
        // Both axes are at 1, so a divider of 4 shows up as 0.25.
        Host.SetAxis("Horizontal", 1);
        Host.SetAxis("Vertical", 1);
        var mud = Other("mud");

        player.SendMessage("OnTriggerEnter", Other("water"));
        Assert.Equal(1, joy.Vertical);
        player.SendMessage("OnTriggerEnter", mud);
        Assert.Equal(0.25f, joy.Horizontal);
        Assert.Equal(0.25f, joy.Vertical);
        // Resetting the divider shows that Stay sets it back to 4.
        joy.divider = 1;
        player.SendMessage("OnTriggerStay", mud);
        Assert.Equal(0.25f, joy.Vertical);
        // Leaving a non-mud trigger changes nothing; only leaving the mud restores 1.
        player.SendMessage("OnTriggerExit", Other("water"));
        Assert.Equal(0.25f, joy.Vertical);
        player.SendMessage("OnTriggerExit", mud);
        Assert.Equal(1, joy.Vertical);
    }

    RuntimeAnimatorController[] Controllers()
    {
        player.AddComponent<Animator>();
        // Three distinct controllers let Assert.Same tell which index was assigned.
        var controllers = new[] { new RuntimeAnimatorController(), new RuntimeAnimatorController(), new RuntimeAnimatorController() };
        player.AddComponent<animator_setting>().player_animator = controllers;
        Host.SetAxis("Horizontal", 1);
        Host.SetAxis("Vertical", 1);
        return controllers;
    }

    [Fact]
    public void Ground_gives_the_first_controller_and_both_axes()
    {
        var controllers = Controllers();
        var joy = Obj("Joystick").AddComponent<InvectorJoystick>();
        // Vertical-only is set first, so a Horizontal of 1 proves the ground switched the stick
        // back to both axes.
        joy.chnage_vertial_only();
        var ground = Obj("Ground");
        ground.AddComponent<normal_player_se>().joy = joy.gameObject;

        ground.SendMessage("OnTriggerEnter", playerCollider);
        Assert.Same(controllers[0], player.GetComponent<Animator>().runtimeAnimatorController);
        Assert.Equal(1, joy.Horizontal);
    }

    [Fact]
    public void Pipe_gives_the_second_controller()
    {
        var controllers = Controllers();
        var pipe = Obj("Pipe");
        pipe.AddComponent<pipe_Scr>();

        pipe.SendMessage("OnTriggerEnter", playerCollider);
        Assert.Same(controllers[1], player.GetComponent<Animator>().runtimeAnimatorController);
    }

    [Fact]
    public void Rope_gives_its_controller_and_the_vertical_axis_only()
    {
        var controllers = Controllers();
        var joy = Obj("Joystick").AddComponent<InvectorJoystick>();
        var rope = Obj("Rope").AddComponent<ropeenter>();
        rope.anim_index = 2;
        rope.joy = joy.gameObject;

        rope.gameObject.SendMessage("OnTriggerEnter", playerCollider);
        Assert.Same(controllers[2], player.GetComponent<Animator>().runtimeAnimatorController);
        // A Horizontal of 0 with Vertical 1 shows the rope set vertical-only mode.
        Assert.Equal(0, joy.Horizontal);
        Assert.Equal(1, joy.Vertical);
    }

    [Fact]
    public void Moving_platform_pins_the_player_to_its_first_child_and_carries_it()
    {
        var platform = Obj("Platform");
        platform.transform.position = new Vector3(10, 0, 0);
        var spot = Obj("Spot");
        spot.transform.parent = platform.transform;
        // The spot sits one unit above the platform, at world (10,1,0).
        spot.transform.localPosition = new Vector3(0, 1, 0);
        platform.AddComponent<player_posi>();
        Host.Frame(Dt);

        platform.SendMessage("OnTriggerEnter", playerCollider);
        Assert.Same(platform.transform, player.transform.parent);
        Near(new Vector3(10, 1, 0), player.transform.position);
        platform.transform.position = new Vector3(20, 0, 0);
        // The player is now a child, so this world position is turned into a local one. Stay must
        // then put the player back on the spot, which has moved to (20,1,0).
        player.transform.position = new Vector3(5, 5, 5);
        platform.SendMessage("OnTriggerStay", playerCollider);
        Near(new Vector3(20, 1, 0), player.transform.position);
    }
}
