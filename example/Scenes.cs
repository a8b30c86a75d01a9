// Builds the two scenes the way the engine loads them from the scene files: the objects, their scripts
// and every inspector field, set while the root is inactive, then activated. Art and sound are blank
// placeholders. The engine's physics is not here: Hit and Enter deliver what it would.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the scripts and objects that the driver and the tests reach into. enemy and spin point at
/// the obstacle made last by the bar loop.
/// </summary>
public class Scenes
{
    public playerController player;
    public UIController ui;
    public GameController game;
    public SoundController sound;
    public changeRandomBGSOUND music;
    public Ads ads;
    public RandomLifeText lifeText;
    public enemyMove move;
    public enemyRandomRotate spin;
    public curveRotation curveRotation;
    public curveScale curveScale;
    public lerpScaleStamping stamp;
    public GameObject enemy, score, item;

    // Scene 0: the splash screen and its logo.
    public static SpalshScreen Splash()
    {
        GameObject root = Obj("Splash", null);
        // Keeping the root inactive delays Awake and OnEnable of every script added below until
        // SetActive(true), after their fields are set. A script added to an active object would
        // wake at once with null fields.
        root.SetActive(false);
        SpalshScreen splash = root.AddComponent<SpalshScreen>();
        splash.logo = Obj("Logo", root);
        root.SetActive(true);
        return splash;
    }

    // Scene 1: the game.
    public static Scenes Game()
    {
        Scenes s = new Scenes();
        GameObject root = Obj("Game", null);
        root.SetActive(false);

        s.ui = Obj("UI", root).AddComponent<UIController>();
        s.ui.PanelStart = Obj("PanelStart", root);
        s.ui.PanelReborn = Obj("PanelReborn", root);
        s.ui.PanelGameOver = Obj("PanelGameOver", root);
        // These panels are hidden before activation, so the scripts under them, such as the stamp,
        // first get Awake and OnEnable when their panel is shown.
        s.ui.PanelReborn.SetActive(false);
        s.ui.PanelGameOver.SetActive(false);

        s.game = Obj("GameController", root).AddComponent<GameController>();
        s.game.textScore = Label("TxtScore", root, "0");

        GameObject ball = Obj("Ball", root);
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<CircleCollider2D>();
        playerController p = s.player = ball.AddComponent<playerController>();
        p.playerUpwardsForce = 3;
        p.textHP = Label("TxtHP", root);
        p.rebronCount = Label("TxtRebornCount", s.ui.PanelReborn);
        // The prefabs have no parent and sit outside the root. They stay active but carry no
        // scripts. The tests find their copies among the ball's children by name.
        p.defaultPlayerPrefab = Obj("BallModel", null);
        p.clickParticlesPrefab = Obj("ClickFX", null);
        p.crashParticlesPrefab = Obj("CrashFX", null);
        p.ADDHPParticlesPrefab = Obj("AddHPFX", null);
        // The ground starts at y -1.97, and J11 expects game over to put it back there.
        p.GroundPrefab = Obj("Ground", root, 0, -1.97f);
        p.EnemyGroupContainer = Obj("EnemyGroupContainer", root);
        p.ItemContainer = Obj("ItemContainer", root);
        p.GameControl = s.game;
        p.UIControl = s.ui;
        s.ui.player = p;

        // An obstacle group: two bars, each holding a spinning collider tagged "Enemy", and a score zone.
        GameObject group = Obj("EnemyGroup", p.EnemyGroupContainer, 0, 5);
        s.move = group.AddComponent<enemyMove>();
        s.move.moveLeftBar = Obj("LeftBar", group, -2.5f, 5).transform;
        s.move.moveRightBar = Obj("RightBar", group, 2.5f, 5).transform;
        // The right bar comes first, so after the loop enemy and spin belong to the left bar's
        // obstacle. Each obstacle is given its bar's x, because positions here do not follow a
        // parent.
        foreach (Transform bar in new[] { s.move.moveRightBar, s.move.moveLeftBar })
        {
            s.enemy = Obj("Enemy", bar.gameObject, bar.position.x, 5, "Enemy");
            s.enemy.AddComponent<Collider2D>();
            s.spin = s.enemy.AddComponent<enemyRandomRotate>();
        }
        s.score = Obj("Score", group, 0, 5);
        s.score.AddComponent<Collider2D>();
        // The ItemHP tag lets GameController.DestoryItemHP find it with FindWithTag, which returns
        // the first active object with that tag.
        s.item = Obj("ItemHP", p.ItemContainer, 0, 3, "ItemHP");
        s.item.AddComponent<Collider2D>();

        GameObject sound = Obj("Sound", root);
        // The AudioSource is added first because SoundController.Play fetches it with GetComponent
        // on every call.
        sound.AddComponent<AudioSource>();
        s.sound = sound.AddComponent<SoundController>();
        s.sound.ballUpSound = new AudioClip { name = "BallUp" };
        s.sound.bulbBrokenSound = new AudioClip { name = "BulbBroken" };
        s.sound.gameOverSound = new AudioClip { name = "GameOver" };
        s.sound.addHPSound = new AudioClip { name = "AddHP" };

        GameObject music = Obj("Music", root);
        music.AddComponent<AudioSource>();
        s.music = music.AddComponent<changeRandomBGSOUND>();
        s.music.bgMusics = new[] { new AudioClip { name = "Music1" }, new AudioClip { name = "Music2" } };

        s.ads = Obj("Ads", root).AddComponent<Ads>();
        s.ads.BtnGetFreeCoin = Obj("BtnGetFreeCoin", root);
        s.ads.PanelGotCoin = Obj("PanelGotCoin", root);
        s.ads.PanelGotCoin.SetActive(false);
        s.ads.TxtFreeCoinAmount = Label("TxtFreeCoinAmount", s.ads.PanelGotCoin);
        s.ads.TxtTotalCoin = Label("TxtTotalCoin", root);

        s.lifeText = Obj("LifeText", root).AddComponent<RandomLifeText>();
        // These labels have no parent, and J14 expects a copy of one of them to end up in
        // TxtContainer.
        s.lifeText.lifeTxt = new[] { Label("LifeTxt1", null, "Life is short"), Label("LifeTxt2", null, "Keep going") };
        s.lifeText.TxtContainer = Obj("TxtContainer", root, 0, 2);

        GameObject title = Obj("Title", root, 0, 3);
        s.curveRotation = title.AddComponent<curveRotation>();
        // The angle runs from -10 to 10 and the scale from 1 to 2. J17 expects -5 and 1.25 after
        // the first 0.5 s, which is each curve at a quarter of its span.
        s.curveRotation.curve = new AnimationCurve(new Keyframe(0, -10), new Keyframe(1, 10));
        s.curveRotation.speed = 0.5f;
        s.curveScale = title.AddComponent<curveScale>();
        s.curveScale.curve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 2));
        s.curveScale.speed = 0.5f;
        s.stamp = Obj("GameOverStamp", s.ui.PanelGameOver).AddComponent<lerpScaleStamping>();
        Obj("PlayButton", s.ui.PanelStart).AddComponent<PlayButtonTween>();
        Obj("ScreenShot", root).AddComponent<takeScreenShot>();

        root.SetActive(true);
        return s;
    }

    // The engine's physics: a collision with an obstacle, after the ball has been a trigger for 0.5 s.
    public void Hit()
    {
        // This frame also runs any due timers and every Update, so n hits add n × 0.5 s. Five hits
        // from full HP take 2.5 s.
        Engine.Frame(0.5f);
        player.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = enemy });
    }

    public void Enter(GameObject zone)
    {
        // No frame passes, so two Enter calls in a row are two messages at the same moment. The
        // message reaches every script on the ball, with the zone's first Collider2D.
        player.gameObject.SendMessage("OnTriggerEnter2D", zone.GetComponent<Collider2D>());
    }

    /// <summary>
    /// Positions are world positions, set after parenting. The object starts active, so a script
    /// added to it later wakes at once unless a parent is inactive.
    /// </summary>
    static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0, string tag = "Untagged")
    {
        GameObject o = new GameObject(name) { tag = tag };
        o.transform.parent = parent?.transform;
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }
}
