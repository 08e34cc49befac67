/*
 * Unit tests for the game scripts, each building bare GameObjects on the stub engine and driving
 * them by SendMessage the way a host would. They then assert on velocities, texts, Time.timeScale
 * and the active scene name. The constructor resets the static engine state and loads "Stage"
 * before subscribing Count, so loads counts only loads made by the code under test. Hit, Press and
 * Velocity wrap a collision, a one-frame button press and reading the Rigidbody.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)] //スタンドインは静的な状態を持つ

// スクリプトの働きごとに一つ
public class ScriptTests : System.IDisposable
{
    int loads; //sceneLoaded の回数

    public ScriptTests()
    {
        Time.timeScale = 1f;
        Input.axes.Clear();
        Input.buttonsDown.Clear();
        // Loading before subscribing keeps this setup load out of loads. Dispose unsubscribes
        // because sceneLoaded is static and would otherwise keep counting for earlier test
        // instances.
        SceneManager.LoadScene("Stage");
        SceneManager.sceneLoaded += this.Count;
    }

    public void Dispose()
    {
        SceneManager.sceneLoaded -= this.Count;
    }

    void Count(Scene scene, LoadSceneMode mode)
    {
        this.loads++;
    }

    /// <summary>
    /// Each call creates a separate GameObject named after T, with the Rigidbody added before T
    /// when body is true; its position starts at the origin.
    /// </summary>
    static T Make<T>(string tag = "Untagged", bool body = false) where T : Component, new()
    {
        GameObject gameObject = new GameObject(typeof(T).Name) { tag = tag };
        if (body)
        {
            gameObject.AddComponent<Rigidbody>();
        }
        return gameObject.AddComponent<T>();
    }

    static void Send(Component component, string message, object value = null)
    {
        component.gameObject.SendMessage(message, value);
    }

    static void Hit(Component component, string tag, string message = "OnCollisionEnter")
    {
        // The other object is a fresh GameObject whose name and tag both equal the given tag and
        // whose position is the origin.
        Send(component, message, new Collision(new GameObject(tag) { tag = tag }));
    }

    /// <summary>
    /// Clearing right after the single Update makes GetButtonDown true for that one message only,
    /// as the host's Frame does.
    /// </summary>
    static void Press(Component component, string button)
    {
        Input.buttonsDown.Add(button);
        Send(component, "Update");
        Input.buttonsDown.Clear();
    }

    static Vector3 Velocity(Component component)
    {
        return component.GetComponent<Rigidbody>().velocity;
    }

    static void Equal(Vector3 expected, Vector3 actual)
    {
        // Precision 2 rounds both values to two decimals before comparing; for example, 21 ×
        // 0.7071 = 14.849 matches 14.85.
        Assert.Equal(expected.x, actual.x, 2);
        Assert.Equal(expected.y, actual.y, 2);
        Assert.Equal(expected.z, actual.z, 2);
    }

    static void KeepsItsSpeed(Component ball) //Ball と BallWM の同じ速度の規則
    {
        Send(ball, "Start");
        Equal(new Vector3(30, 30, 0), Velocity(ball));
        // The starting velocity (30, 30, 0) has length about 42.43. The test then sets velocities
        // of length 42.4 and 5 and expects Update to bring them to lengths 39 and 21 in the same
        // direction.
        ball.GetComponent<Rigidbody>().velocity = new Vector3(42.4f, 0, 0);
        Send(ball, "Update");
        Equal(new Vector3(39, 0, 0), Velocity(ball));
        ball.GetComponent<Rigidbody>().velocity = new Vector3(0, 5, 0);
        Send(ball, "Update");
        Equal(new Vector3(0, 21, 0), Velocity(ball));
    }

    static string Scene()
    {
        return SceneManager.GetActiveScene().name;
    }

    [Fact]
    public void TitleMenuSwitchesTheButtons()
    {
        TitleButtonPlay play = Make<TitleButtonPlay>();
        play.stageButtons = new GameObject("Stages");
        play.exitButtons = new GameObject("Exit");
        // exitButtons starts inactive, so the later check shows that Start switches it on as well
        // as hiding stageButtons.
        play.exitButtons.SetActive(false);
        Send(play, "Start");
        Assert.False(play.stageButtons.activeSelf);
        Assert.True(play.gameObject.activeSelf && play.exitButtons.activeSelf);
        play.SwitchScene();
        Assert.True(play.stageButtons.activeSelf);
        Assert.False(play.gameObject.activeSelf || play.exitButtons.activeSelf);
    }

    [Fact]
    public void StageButtonsLoadTheirStages()
    {
        Make<TitleButtonNormal>().SwitchScene();
        Assert.Equal("PlayNormal", Scene());
        Make<TitleButtonBall>().SwitchScene();
        Assert.Equal("PlayBallSpeed", Scene());
        Make<TitleButtonWall>().SwitchScene();
        Assert.Equal("PlayWallMove", Scene());
    }

    [Fact]
    public void ExitQuits()
    {
        bool quit = false;
        System.Action quitting = () => quit = true;
        Application.quitting += quitting;
        Make<TitleButtonExit>().exitGame();
        // Removing the handler before asserting leaves no closure from this test on the static
        // event.
        Application.quitting -= quitting;
        Assert.True(quit);
    }

    [Fact]
    public void BackToTitleLoadsTitle()
    {
        Make<BackToTitle>().onClick();
        Assert.Equal("Title", Scene());
    }

    [Fact]
    public void GameStartWaitsForSubmitAndCancelsOnlyBefore()
    {
        GameStart start = Make<GameStart>();
        start.gameStartMessage = start.gameObject.AddComponent<Text>();
        Send(start, "Start");
        Send(start, "Update");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("Enterでスタート！", start.gameStartMessage.text);
        // After Start and one Update the game is paused with the prompt shown. Submit resumes it
        // and clears the prompt, and the Cancel that follows must load nothing, so the scene stays
        // "Stage".
        Press(start, "Submit");
        Press(start, "Cancel");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("", start.gameStartMessage.text);
        Assert.Equal("Stage", Scene());

        // A second GameStart that has not seen Submit: Cancel now leads to Title.
        GameStart waiting = Make<GameStart>();
        waiting.gameStartMessage = Make<Text>();
        Send(waiting, "Start");
        Press(waiting, "Cancel");
        Assert.Equal("Title", Scene());
    }

    [Fact]
    public void GameOverOnTheBallThenRetryOrTitle()
    {
        GameOver floor = Make<GameOver>();
        floor.gameOverMessage = Make<Text>();
        // A hit from anything not tagged Ball is ignored, so the Submit that follows neither
        // resumes from a game over nor reloads (loads stays 0).
        Hit(floor, "Wall");
        Press(floor, "Submit");
        Assert.Null(floor.gameOverMessage.text);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0, this.loads);

        // The ball gets a parent so childCount can show it was destroyed; the stub's Destroy
        // detaches it at once.
        Transform balls = new GameObject("Balls").transform;
        GameObject ball = new GameObject("Ball") { tag = "Ball" };
        ball.transform.SetParent(balls);
        Send(floor, "OnCollisionEnter", new Collision(ball));
        Assert.Equal("Game Over", floor.gameOverMessage.text);
        Assert.Equal(0, balls.childCount);
        Assert.Equal(0f, Time.timeScale);
        // Submit after Game Over resumes time and loads exactly once, and the scene loaded is
        // "Stage".
        Press(floor, "Submit");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1, this.loads);
        Assert.Equal("Stage", Scene());

        // A second game over from a Ball-tagged hit, after which Cancel goes to Title instead of
        // reloading.
        Hit(floor, "Ball");
        Press(floor, "Cancel");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("Title", Scene());
    }

    [Fact]
    public void GameClearWhenTheLastBlockIsGone()
    {
        GameClear clear = Make<GameClear>();
        clear.gameClearMessage = Make<Text>();
        Block first = Make<Block>(), last = Make<Block>();
        // Both blocks are children of the GameClear object, so destroying them empties its
        // children. That happens within the same Update only because the stub detaches at once.
        first.transform.SetParent(clear.transform);
        last.transform.SetParent(clear.transform);
        Send(clear, "Start");
        Object.Destroy(first.gameObject);
        Send(clear, "Update");
        Assert.Null(clear.gameClearMessage.text);
        Assert.Equal(1f, Time.timeScale);

        Object.Destroy(last.gameObject);
        Send(clear, "Update");
        Assert.Equal("Game Clear!!", clear.gameClearMessage.text);
        Assert.Equal(0f, Time.timeScale);
        Press(clear, "Submit");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1, this.loads);
        Assert.Equal("Stage", Scene());
        // Cancel still works on the same component after the reload, now loading Title.
        Press(clear, "Cancel");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("Title", Scene());
    }

    [Fact]
    public void BlocksBreakOnlyForTheBall()
    {
        Transform blocks = new GameObject("Blocks").transform;
        Component[] all = { Make<Block>(), Make<BlockBS>() };
        foreach (Component block in all)
        {
            block.transform.SetParent(blocks);
        }
        // With two blocks, i = 0 keeps 2 children after the Wall hit and drops to 1 after the Ball
        // hit; i = 1 keeps 1, then drops to 0.
        for (int i = 0; i < all.Length; i++)
        {
            Hit(all[i], "Wall");
            Assert.Equal(all.Length - i, blocks.childCount);
            Hit(all[i], "Ball");
            Assert.Equal(all.Length - i - 1, blocks.childCount);
        }
    }

    [Fact]
    public void BallKeepsItsSpeedAndBouncesOffThePlank()
    {
        Ball ball = Make<Ball>("Ball", true);
        KeepsItsSpeed(ball);
        // Seen from the hitting object at the origin, the ball lies along (1, 1). The Wall hit
        // leaves (0, 21, 0) unchanged, and the ReversePlank hit expects 21 × 0.7071 ≈ 14.85 on
        // both axes: the same speed 21, turned onto that diagonal.
        ball.transform.position = new Vector3(1, 1, 0);
        Hit(ball, "Wall");
        Equal(new Vector3(0, 21, 0), Velocity(ball));
        Hit(ball, "ReversePlank");
        Equal(new Vector3(14.85f, 14.85f, 0), Velocity(ball));
    }

    [Fact]
    public void SpeedBallFollowsTheHorizontalAxis()
    {
        BallBS ball = Make<BallBS>("Ball", true);
        Send(ball, "Start");
        Equal(new Vector3(20, 20, 0), Velocity(ball));
        // Axis values just either side of ±0.3 expect speeds 10, 20, 20 and 40. Each lies on the
        // 45-degree diagonal, which is speed × 0.7071 per axis.
        float[] inputs = { -0.31f, -0.29f, 0.29f, 0.31f };
        float[] speeds = { 10, 20, 20, 40 };
        for (int i = 0; i < inputs.Length; i++)
        {
            Input.axes["Horizontal"] = inputs[i];
            Send(ball, "Update");
            Equal(new Vector3(speeds[i], speeds[i], 0) * 0.7071f, Velocity(ball));
        }

        // 28.28 is 40 × 0.7071, so the Wall hit leaves the last velocity as it was. The
        // ReversePlank hit from (-1, 0, 0) keeps speed 40 but points it straight away from the
        // origin.
        ball.transform.position = new Vector3(-1, 0, 0);
        Hit(ball, "Wall");
        Equal(new Vector3(28.28f, 28.28f, 0), Velocity(ball));
        Hit(ball, "ReversePlank");
        Equal(new Vector3(-40, 0, 0), Velocity(ball));
    }

    [Fact]
    public void WallMoveBallKeepsItsSpeedWithoutBounce()
    {
        BallWM ball = Make<BallWM>("Ball", true);
        KeepsItsSpeed(ball);
        ball.transform.position = new Vector3(1, 1, 0);
        // Unlike Ball, BallWM keeps its velocity on a ReversePlank hit.
        Hit(ball, "ReversePlank");
        Equal(new Vector3(0, 21, 0), Velocity(ball));
    }

    [Fact]
    public void PlankMovesWithTheHorizontalAxis()
    {
        ReversePlank plank = Make<ReversePlank>("ReversePlank", true);
        Send(plank, "Start");
        // Axis values of size 0.11 move the plank and 0.09 do not. The expected speed 2000 / 60 ≈
        // 33.33 equals 2000 × Time.deltaTime at timeScale 1, and the pause check expects zero.
        float[] inputs = { 0.11f, 0.09f, -0.09f, -0.11f };
        float[] directions = { 1, 0, 0, -1 };
        for (int i = 0; i < inputs.Length; i++)
        {
            Input.axes["Horizontal"] = inputs[i];
            Send(plank, "Update");
            Equal(new Vector3(directions[i] * 2000 / 60f, 0, 0), Velocity(plank));
        }
        Time.timeScale = 0f;
        Send(plank, "Update");
        Equal(new Vector3(0, 0, 0), Velocity(plank));
    }

    [Fact]
    public void MovingPlankTurnsAtTheWall()
    {
        ReversePlankBS plank = Make<ReversePlankBS>("ReversePlank", true);
        Send(plank, "Start");
        // The Ball hit comes before the first Update and expects speed 12 to the right; a later
        // Wall hit reverses it to -12.
        Hit(plank, "Ball");
        Send(plank, "Update");
        Equal(new Vector3(12, 0, 0), Velocity(plank));
        Hit(plank, "Wall");
        Send(plank, "Update");
        Equal(new Vector3(-12, 0, 0), Velocity(plank));
    }

    [Fact]
    public void ContainerMovesWithinItsBounds()
    {
        ContainerMovement container = Make<ContainerMovement>(body: true);
        Send(container, "Start");
        Input.axes["Horizontal"] = 1;
        Input.axes["Vertical"] = -0.5f;
        // Velocity is expected as 15 × the axes, giving (15, -7.5). Positions are expected clamped
        // to x in -6.2..2.5 and y in -4.6..3.8, so (10, -10) ends at (2.5, -4.6) and (-10, 10) at
        // (-6.2, 3.8).
        container.transform.position = new Vector3(10, -10, 0);
        Send(container, "FixedUpdate");
        Equal(new Vector3(15, -7.5f, 0), Velocity(container));
        Equal(new Vector3(2.5f, -4.6f, 0), container.transform.position);
        container.transform.position = new Vector3(-10, 10, 0);
        Send(container, "FixedUpdate");
        Equal(new Vector3(-6.2f, 3.8f, 0), container.transform.position);
    }

    [Fact]
    public void WallParentMovesWithTheVerticalAxis()
    {
        WallParentWM walls = Make<WallParentWM>(body: true);
        Send(walls, "Start");
        Input.axes["Vertical"] = 0.5f;
        walls.transform.position = new Vector3(0, 1, 0);
        // Velocity is expected as 20 × the axis. The stub Rigidbody moves nothing, so the position
        // change of 10 / 60, which is velocity × Time.deltaTime, comes from the script itself.
        Send(walls, "Update");
        Equal(new Vector3(0, 10, 0), Velocity(walls));
        Equal(new Vector3(0, 1 + 10 / 60f, 0), walls.transform.position); // 1フレーム分だけ動く
        Time.timeScale = 0;
        Send(walls, "Update");
        Equal(new Vector3(0, 1 + 10 / 60f, 0), walls.transform.position); // 一時停止中は動かない
    }

    [Fact]
    public void WallIsHitOnlyByTheLimitUntilLateUpdate()
    {
        WallWM wall = Make<WallWM>("Wall");
        // A Ball contact does not set the hit flag and a WallLimit contact does; LateUpdate then
        // clears it, so it lasts only until the end of the frame.
        Hit(wall, "Ball", "OnCollisionStay");
        Assert.False(wall.getIsHit());
        Hit(wall, "WallLimit", "OnCollisionStay");
        Assert.True(wall.getIsHit());
        Send(wall, "LateUpdate");
        Assert.False(wall.getIsHit());
    }

    [Fact]
    public void ResetTextEmptiesItsText()
    {
        Text text = Make<Text>();
        text.text = "Game Over";
        text.gameObject.AddComponent<ResetText>();
        // The example host relies on this to blank its Game Over and Game Clear messages when a
        // scene starts.
        Send(text, "Start");
        Assert.Equal("", text.text);
    }
}
