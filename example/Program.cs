// The start: plays the Unity engine's part (scenes, frames, input) for the real scripts of src/.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

var game = new Game();
string line;
// Reads one command per line until input ends or a script calls Application.Quit; each line runs
// its frames and then prints the scene.
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
{
    game.Command(line);
}

public class Game
{
    /// <summary>
    /// Objects that have had Start. HashSet.Add returns true only the first time, so each object
    /// gets Start once, on its first frame in GameObject.all.
    /// </summary>
    readonly HashSet<GameObject> started = new();
    /// <summary>
    /// Ordered pairs in contact. Both (a, b) and (b, a) are kept, so each side gets its own
    /// OnTriggerEnter when the two meet.
    /// </summary>
    readonly HashSet<(Collider, Collider)> touching = new();

    // A fresh game: scene 0 with its first frame run.
    public Game()
    {
        // The engine stub keeps this state in statics, so a new Game must reset it, and each test
        // builds one.
        GameObject.all.Clear();
        Time.time = 0;
        Application.quitRequested = false;
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        SceneManager.LoadScene(0);
        // LoadScene only queues the index; this frame builds scene 0 and runs its Start and
        // Update, ending at time 0.02.
        Frame();
        Print();
    }

    public void Command(string line)
    {
        // Click and shoot run one frame; hold and wait run the given count, e.g. "hold W 10" runs
        // ten frames with W down.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var frames = 1;
        KeyCode? key = null;
        // A name with no Button fails this test and falls to the last branch, so it is reported as
        // unreadable and no frame runs.
        if (words is ["click", var name] && GameObject.Find(name)?.GetComponent<Button>() is Button button)
        {
            button.onClick.Invoke();
        }
        else if (words is ["shoot"])
        {
            Input.mouseButtonDown = true;
        }
        else if (words is ["hold", var keyName, var holdFrames] && Enum.TryParse(keyName, true, out KeyCode code)
            && Enum.IsDefined(code) && int.TryParse(holdFrames, out frames))
        {
            key = code;
        }
        else if (!(words is ["wait", var waitFrames] && int.TryParse(waitFrames, out frames)))
        {
            Console.WriteLine($"cannot read: {line}");
            return;
        }
        // A quit during these frames stops the rest; a zero or negative count runs none but still
        // prints.
        for (var i = 0; i < frames && !Application.quitRequested; i++)
        {
            if (key is KeyCode held)
            {
                // Re-added every frame because Frame clears held at its end.
                Input.held.Add(held);
            }
            Frame();
        }
        Print();
    }

    void Frame()
    {
        // A queued scene replaces every object before anything updates.
        if (SceneManager.sceneToLoad is int index)
        {
            GameObject.all.Clear();
            SceneManager.loadedScene = index;
            SceneManager.sceneToLoad = null;
            Build(index);
        }
        // ToList evaluates the Where first, so objects made during Start wait for the next frame's
        // Start.
        foreach (var obj in GameObject.all.Where(started.Add).ToList())
        {
            obj.SendMessage("Start");
        }
        // A snapshot: clones made during Update join the next frame, after their Start.
        foreach (var obj in GameObject.all.ToList())
        {
            obj.SendMessage("FixedUpdate");
            obj.SendMessage("Update");
        }
        foreach (var obj in GameObject.all)
        {
            if (obj.GetComponent<Rigidbody>() is Rigidbody body)
            {
                // With velocity (0, 0, 10) and deltaTime 0.02 the object moves 0.2 per frame,
                // after its scripts have run.
                obj.transform.position += body.velocity * Time.deltaTime;
            }
        }
        var colliders = GameObject.all.SelectMany(obj => obj.components.OfType<Collider>()).ToList();
        foreach (var a in colliders)
        {
            foreach (var b in colliders.Where(b => b != a))
            {
                // Centres farther apart than the two reaches (1 by default) part the pair, so a
                // later meeting fires again.
                if ((a.transform.position - b.transform.position).magnitude > a.reach + b.reach)
                {
                    touching.Remove((a, b));
                }
                else if (touching.Add((a, b)))
                {
                    // Only the first frame of contact sends the message; staying in contact sends
                    // nothing more.
                    a.gameObject.SendMessage("OnTriggerEnter", b);
                }
            }
        }
        // Time advances after the scripts, so the first frame's scripts see time 0.
        Time.time += Time.deltaTime;
        // Destroy(obj, 10) called at time 0.04 gives 10.04; the object goes at the end of the
        // frame that brings the time to 10.04.
        GameObject.all.RemoveAll(obj => obj.destroyTime <= Time.time);
        // Keeping this frame's keys lets GetKeyDown fire only on the first frame of a hold.
        Input.heldBefore = new(Input.held);
        Input.held.Clear();
        // A shot lasts one frame.
        Input.mouseButtonDown = false;
    }

    void Print()
    {
        Console.WriteLine($"scene {SceneManager.loadedScene}, time {Time.time:0.00}, cursor {(Cursor.visible ? "shown" : "hidden")} "
            + Cursor.lockState + (Application.quitRequested ? ", quits" : ""));
        foreach (var obj in GameObject.all)
        {
            Console.WriteLine($"  {obj.name} at {obj.transform.position}"
                + (obj.GetComponent<Rigidbody>() is Rigidbody body ? $", velocity {body.velocity}" : "")
                + (obj.GetComponent<Light>() is Light light ? $", intensity {light.intensity:0.###}" : ""));
        }
    }

    /// <summary>
    /// Scene 0 is the menu; scenes 2 to 4 get a Menu button and 3 also gets Play; only scene 1 gets
    /// the play field built below.
    /// </summary>
    static void Build(int index)
    {
        if (index == 0)
        {
            AddButton<MoveToGame>("Play");
            AddButton<MoveToCredits>("Credits");
            AddButton<MoveToLead>("Leaderboard");
            AddButton<OnClickExit>("Exit");
        }
        if (index >= 2)
        {
            AddButton<MoveToMenu>("Menu");
        }
        if (index == 3)
        {
            AddButton<MoveToGame>("Play");
        }
        if (index != 1)
        {
            return;
        }
        // As a first-person controller leaves it.
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;

        var player = Place("FPSController", 0, 0, 0);
        player.tag = "Player";
        var shooting = player.AddComponent<ShootingBullet>();
        // The prefab stays out of the scene; its tag, Rigidbody and, below, its Collider are
        // copied onto each clone.
        shooting.go = Prefab("Bullet");
        shooting.go.tag = "Bullet";
        shooting.go.AddComponent<Rigidbody>();
        shooting.speed = 500;
        player.AddComponent<brexit>();
        player.AddComponent<predbajaj>();

        var spawner = Place("Spawner", 0, 0, 20);
        var spawn = spawner.AddComponent<EnemySpawn>();
        spawn.spawnPoint = spawner.transform;
        spawn.Capsule = Prefab("Ghost");
        spawn.Capsule.AddComponent<follow>();

        var ball = Place("Ball", 0, 0, -5);
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<Pozdravljensvet>().zoga = ball;

        var zone = Place("AlarmZone", 2, 0, -5);
        zone.AddComponent<alarm>().vsiljivec = ball;
        zone.AddComponent<Alarm>().vsiljivec = ball;

        Place("Light", 0, 5, 0).AddComponent<Light>().gameObject.AddComponent<luc>();
        // Prefabs get Colliders too so their clones can collide; the Light and the Spawner have
        // none.
        foreach (var obj in new[] { player, shooting.go, spawn.Capsule, ball, zone })
        {
            obj.AddComponent<Collider>();
        }
    }

    static void AddButton<T>(string name) where T : Component, new()
    {
        // The Button comes first, so the click command finds it; the script T is a second
        // component on the same object.
        new GameObject(name).AddComponent<Button>().gameObject.AddComponent<T>();
    }

    static GameObject Place(string name, float x, float y, float z)
    {
        var obj = new GameObject(name);
        obj.transform.position = new Vector3(x, y, z);
        return obj;
    }

    // In no scene: only its clones update and collide.
    static GameObject Prefab(string name)
    {
        var prefab = new GameObject(name);
        // Removed from all, it gets no Start or Update, takes part in no collision and is not
        // printed.
        GameObject.all.Remove(prefab);
        return prefab;
    }
}
