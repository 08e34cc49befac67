// Unity の代わりにホストの役をする例: シーンを組み立て、フレームを回し、プレイヤーの操作で一回遊ぶ
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Plays one session of the game scripts without the engine. A sceneLoaded handler rebuilds the
// objects for the Title or PlayNormal scene, fills in their fields and sends Start to each. Frame
// delivers the per-frame messages by SendMessage, while Press, Hit and axis writes feed it input
// and collisions. Step runs one player action and prints the active scene, what Show finds
// visible, timeScale and whether quitting fired. The objects and buttons lists are shared by all
// of these and are replaced on every scene load, including one started from inside a message
// handler.
List<GameObject> objects = new List<GameObject>(); //今のシーンのオブジェクト
List<GameObject> buttons = new List<GameObject>(); //表示を出すボタン
bool quit = false;

GameObject Make(string name, string tag = "Untagged")
{
    GameObject gameObject = new GameObject(name) { tag = tag };
    objects.Add(gameObject);
    return gameObject;
}

GameObject Child(string name, GameObject parent)
{
    GameObject child = Make(name);
    child.transform.SetParent(parent.transform);
    return child;
}

// First throws if no object has that name.
GameObject Named(string name) => objects.First(o => o.name == name);

// Returns the first component of type T in creation order, and throws if no object has one.
T Find<T>() where T : Component => objects.Select(o => o.GetComponent<T>()).First(c => c != null);

Text Message(string name) //ResetText がついたメッセージ
{
    GameObject message = Make(name);
    message.AddComponent<ResetText>();
    return message.AddComponent<Text>();
}

SceneManager.sceneLoaded += (scene, mode) =>
{
    // Destroy marks each old object so it ignores later messages. This matters because the load
    // usually starts inside a button's own method, while the old objects are still being messaged.
    objects.ForEach(Object.Destroy); //前のシーンを消す
    objects.Clear();
    buttons.Clear();
    if (scene.name == "Title")
    {
        TitleButtonPlay play = Make("Play").AddComponent<TitleButtonPlay>();
        play.stageButtons = Make("StageButtons");
        Child("Normal", play.stageButtons).AddComponent<TitleButtonNormal>();
        Child("Ball", play.stageButtons).AddComponent<TitleButtonBall>();
        Child("Wall", play.stageButtons).AddComponent<TitleButtonWall>();
        play.exitButtons = Make("ExitButtons");
        Child("Exit", play.exitButtons).AddComponent<TitleButtonExit>();
        // Only these three objects are printed by name in Show; the stage and exit buttons show up
        // through their parent objects.
        buttons.AddRange(new[] { play.gameObject, play.stageButtons, play.exitButtons });
    }
    else if (scene.name == "PlayNormal")
    {
        GameObject start = Make("StartMessage");
        start.AddComponent<GameStart>().gameStartMessage = start.AddComponent<Text>();
        GameObject blocks = Make("Blocks");
        blocks.AddComponent<GameClear>().gameClearMessage = Message("GameClearMessage");
        Child("Block1", blocks).AddComponent<Block>();
        Child("Block2", blocks).AddComponent<Block>();
        GameObject ball = Make("Ball", "Ball");
        ball.transform.position = new Vector3(0, -3, 0);
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<Ball>();
        GameObject plank = Make("Plank", "ReversePlank");
        plank.transform.position = new Vector3(0, -4, 0);
        plank.AddComponent<Rigidbody>();
        plank.AddComponent<ReversePlank>();
        Make("Floor").AddComponent<GameOver>().gameOverMessage = Message("GameOverMessage");
        GameObject back = Make("BackButton");
        back.AddComponent<BackToTitle>();
        buttons.Add(back);
    }
    // The snapshot is needed because a Start handler may load a scene, which clears and refills
    // objects; List.ForEach throws when its list changes mid-loop.
    objects.ToList().ForEach(o => o.SendMessage("Start"));
};
Application.quitting += () => quit = true; //終了ボタンでホストも終わる

void Frame() //Unity のように一フレームを回す
{
    // FixedUpdate runs only while timeScale is above zero, so a paused game still gets Update and
    // LateUpdate for its menus and input.
    string[] messages = Time.timeScale > 0 ? new[] { "FixedUpdate", "Update", "LateUpdate" } : new[] { "Update", "LateUpdate" };
    foreach (string message in messages)
    {
        objects.ToList().ForEach(o => o.SendMessage(message));
    }
    // Clearing after all messages keeps GetButtonDown true for exactly one frame.
    Input.buttonsDown.Clear();
}

void Press(string button)
{
    Input.buttonsDown.Add(button);
    Frame();
}

void Hit(string name) //エンジンが衝突を両方に伝える
{
    GameObject ball = Named("Ball"), other = Named(name);
    // The other object receives its collision before the ball does, and each side gets a Collision
    // naming the other.
    other.SendMessage("OnCollisionEnter", new Collision(ball));
    ball.SendMessage("OnCollisionEnter", new Collision(other));
    Frame();
}

string Show(GameObject o) //プレイヤーに見えるもの
{
    // Checks run in order: an inactive object shows nothing, a button shows its name, a Text shows
    // its name and text, the GameClear holder shows its remaining children, and a Rigidbody shows
    // its velocity to at most two decimals.
    return !o.activeSelf ? null
        : buttons.Contains(o) ? o.name
        : o.GetComponent<Text>() is Text text ? $"{o.name} \"{text.text}\""
        : o.GetComponent<GameClear>() != null ? $"blocks left {o.transform.childCount}"
        : o.GetComponent<Rigidbody>() is Rigidbody body ? $"{o.name} velocity ({body.velocity.x:0.##}, {body.velocity.y:0.##}, {body.velocity.z:0.##})"
        : null;
}

void Step(string step, System.Action action)
{
    action();
    IEnumerable<string> seen = objects.Select(Show).Where(s => s != null);
    System.Console.WriteLine($"{step} -> {SceneManager.GetActiveScene().name}: {string.Join(", ", seen)}, timeScale {Time.timeScale}{(quit ? ", quit" : "")}");
}

Step("Load Title", () => SceneManager.LoadScene("Title"));
Step("Click Play", () => Find<TitleButtonPlay>().SwitchScene());
Step("Click Normal", () => Find<TitleButtonNormal>().SwitchScene());
Step("Press Submit", () => Press("Submit"));
Step("Hold Horizontal right", () =>
{
    // The axis holds for this one frame only and is removed afterwards.
    Input.axes["Horizontal"] = 1;
    Frame();
    Input.axes.Clear();
});
Step("Ball hits the plank", () => Hit("Plank"));
Step("Ball hits Block1", () => Hit("Block1"));
Step("Ball hits Block2", () => Hit("Block2"));
Step("Press Cancel", () => Press("Cancel"));
Step("Click Exit", () => Find<TitleButtonExit>().exitGame());
// The exit code is 0 only if the Exit step raised Application.quitting.
return quit ? 0 : 1;
