// The start: does the engine's part. It builds one scene of the game's scripts, joined as the
// game's scene joins them, then runs frames and sends the collisions that physics would.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// One 60th of a second, the clock step Host.Frame uses for a normal frame.
    /// </summary>
    const float Dt = 1 / 60f;

    /// <summary>
    /// The constructor adds the object to Host.scene. Parenting afterwards keeps the world pose, so
    /// a child made here starts at world origin.
    /// </summary>
    static GameObject Make(string name, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        return go;
    }

    /// <summary>
    /// Inactive objects are skipped by Find and tag lookups, and Host runs none of their behaviours
    /// until something activates them.
    /// </summary>
    static GameObject Panel(string name, Transform parent)
    {
        var go = Make(name, parent);
        go.SetActive(false);
        return go;
    }

    static void Main()
    {
        var canvas = Make("UICanvas");
        canvas.tag = "Canvas";
        var ui = canvas.AddComponent<UIScript>();
        ui.taskBar = Panel("TaskBar", canvas.transform);
        ui.taskText = ui.taskBar.AddComponent<Text>();
        ui.successDialog = Panel("SuccessDialog", canvas.transform);
        ui.failedDialog = Panel("FailedDialog", canvas.transform);
        var score = Make("ScoreLabel", canvas.transform).AddComponent<Text>();

        var mc = Make("MC");
        mc.tag = "MC";
        // The buttons start disabled and sit under "MC" in index order; the tests expect button 4
        // for an action task such as this one.
        for (int i = 0; i < 10; i++)
            Make("Button" + i, mc.transform).AddComponent<TweenScale>().enabled = false;

        var tasks = Make("Tasks");
        tasks.AddComponent<GameManager>();

        var player = Make("Player");
        player.tag = "Player";
        player.AddComponent<Animator>();
        player.AddComponent<animator_setting>().player_animator = new[] { new RuntimeAnimatorController(), new RuntimeAnimatorController() };
        player.AddComponent<AudioSource>();
        // Passed as the argument to the trigger messages below, standing in for the collider
        // physics would report.
        var playerCollider = player.AddComponent<BoxCollider>();

        Make("Joystick").AddComponent<InvectorJoystick>();

        var taskZone = Make("TaskZone");
        taskZone.AddComponent<BoxCollider>();
        var showTask = taskZone.AddComponent<ShowTask>();
        showTask.task = "Shoot the ten targets";
        showTask.isAction = true;

        var shootZone = Make("ShootZone");
        var shoot = shootZone.AddComponent<detect_shoot>();
        shoot.Crosshair = Panel("Crosshair", canvas.transform);

        // A template that stays in the scene. Instantiate names each copy "Bullet(Clone)" and
        // copies the "bullet" tag that targets score on.
        var bullet = Make("Bullet");
        bullet.tag = "bullet";
        bullet.AddComponent<Rigidbody>();
        var camera = Make("NCamera");
        camera.AddComponent<Camera>();
        var gun = Make("Gun", player.transform);
        // Set after parenting, so the gun sits 1.5 up and 0.5 ahead of the player.
        gun.transform.localPosition = new Vector3(0, 1.5f, 0.5f);
        var gs = gun.AddComponent<gunscr>();
        gs.Bullets = bullet;
        gs.NCamera = camera;
        gs.Player = player;

        var targets = new GameObject[10];
        for (int i = 0; i < targets.Length; i++)
        {
            targets[i] = Make("Target" + i);
            // The ten targets are spaced one unit apart, from x = -4.5 to 4.5, twenty units ahead.
            targets[i].transform.position = new Vector3(i - 4.5f, 1.5f, 20);
            var point = targets[i].AddComponent<add_pointtarget>();
            point.Tasks = tasks;
            point.cp = score;
        }

        // The first frame runs every Start before any message arrives.
        Host.Frame(Dt);
        taskZone.SendMessage("OnTriggerEnter", playerCollider);
        Console.WriteLine("Task bar: " + ui.taskText.text);
        shootZone.SendMessage("OnTriggerEnter", playerCollider);
        Console.WriteLine("Crosshair shown: " + shoot.Crosshair.activeSelf);

        foreach (var target in targets)
        {
            // The key counts only during the next Frame's Updates.
            Host.PressKey("u");
            Host.Frame(Dt);
            // Find gives the first active match in scene order. The three-second wait below has
            // already removed the previous clone, so this is the new one.
            var shot = GameObject.Find("Bullet(Clone)");
            target.SendMessage("OnCollisionEnter", new Collision { gameObject = shot });
            Console.WriteLine("Score: " + score.text);
            // Lets the clone's timed removal fall due, three seconds after firing, before the next
            // shot.
            Host.Frame(3);
        }
        // Ten hits bring the counter to ten, which the tests expect to open this dialog.
        Console.WriteLine("Success dialog open: " + ui.successDialog.activeSelf);
    }
}
