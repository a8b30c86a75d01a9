// The start: does the engine's part. It plays the splash, then the game scene, through the stand-in's
// frames and messages, and prints after each step what the scripts computed.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Plays the splash scene until it loads scene 1, then builds the game scene and walks it through
// taps, scoring, hits, the HP item, a revive, game over, restart, the shop, free coins and the G
// key. Engine.Frame advances time and holds keys for one frame, and the button handlers and
// messages are called directly. After each step, Step prints one shared status line, so the output
// reads as a trace of the game state.
SpalshScreen splash = Scenes.Splash();
// GetActiveScene gives the last recorded load, or 0 before any. J1 shows the load arriving 2 s
// after the first frame, so this loop runs five frames and ends at 2.5 s.
while (SceneManager.GetActiveScene().buildIndex != 1) { Engine.Frame(0.5f); }
Console.WriteLine($"J1  splash: logo {splash.logo.GetComponent<iTween>().type}, sleepTimeout {Screen.sleepTimeout}, scene 1 loaded at {Time.time} s");
// A destroyed script gets no more Update, so later Mouse0 frames can't make the splash load scene
// 1 again and lengthen the list printed at J12.
UnityEngine.Object.Destroy(splash.gameObject);

Scenes s = Scenes.Game();
// Start runs on every script in this first frame, before any input is given.
Engine.Frame(0.5f);
Step("J13 music", s.music.GetComponent<AudioSource>().clip.name);
Step("J14 life text", s.lifeText.TxtContainer.transform.Cast<Transform>().Single().GetComponent<Text>().text);
Engine.Frame(0.5f, KeyCode.Mouse0);
Step("J5  tap while idle", "velocity " + s.player.GetComponent<Rigidbody2D>().velocity);
s.ui.OnButtonClicks("Play");
Step("J5  Play");
for (int i = 0; i < 3; i++) { Engine.Frame(0.5f, KeyCode.Mouse0); }
Step("J6  3 taps", "velocity " + s.player.GetComponent<Rigidbody2D>().velocity);
s.Enter(s.score);
s.Enter(s.score);
Step("J8  score zone twice", "zone now " + s.score.name);
s.Hit();
Step("J7  hit", "trigger " + s.player.GetComponent<CircleCollider2D>().isTrigger);
Engine.Frame(0.5f);
Step("J7  0.5 s later", "trigger " + s.player.GetComponent<CircleCollider2D>().isTrigger);
s.Enter(s.item);
Step("J9  HP item", "item left " + (GameObject.FindWithTag("ItemHP") != null));
while (s.player.playerCurrentHP > 0) { s.Hit(); }
Step("J10 0 HP", "group shown " + s.move.gameObject.activeSelf);
for (int i = 0; i < 3; i++) { Engine.Frame(1f); }
Step("J10 3 s later", "countdown " + s.player.rebronCount.text);
s.ui.OnButtonClicks("RebornYes");
Step("J10 RebornYes", "ad " + Advertisement.shownPlacement);
// No revive is left after RebornYes, so this second zero is game over at once.
while (s.player.playerCurrentHP > 0) { s.Hit(); }
Step("J11 0 HP again", "containers left " + (s.player.EnemyGroupContainer != null));
Engine.Frame(2f);
Step("J11 2 s later");
s.ui.OnButtonClicks("Restart");
// Restart only records the reload, and the same objects keep running, so the steps below still use
// s.
Step("J12 Restart", "scene loads " + string.Join(", ", SceneManager.loaded));
s.ads.ShopBtn_Onclick();
Step("J3  shop");
s.ads.GetFreeCoinBtn_Onclick();
Step("J4  free coins", "amount " + s.ads.TxtFreeCoinAmount.text + ", ad " + Advertisement.shownPlacement);
s.ads.GotFreeCoinBtn_Onclick();
Step("J4  collected", "total shown " + s.ads.TxtTotalCoin.text);
Engine.Frame(0.5f, KeyCode.G);
Step("J19 G key", $"screen {Screen.width}x{Screen.height}, next number {PlayerPrefs.GetInt("number")}");
Console.WriteLine($"J15 bars x {s.move.moveLeftBar.position.x:0.##} / {s.move.moveRightBar.position.x:0.##}; J16 spin z {s.spin.transform.rotation.eulerAngles.z:0.#}; "
    + $"J17 title z {s.curveRotation.transform.rotation.eulerAngles.z:0.#}, scale {s.curveScale.transform.localScale}; J18 stamp scale {s.stamp.transform.localScale}");

void Step(string what, string result = "")
{
    // Names of the panels and buttons that are active, joined with "+"; empty when none is shown.
    string panels = string.Join("+", new[] { s.ui.PanelStart, s.ui.PanelReborn, s.ui.PanelGameOver, s.ads.BtnGetFreeCoin, s.ads.PanelGotCoin }
        .Where(panel => panel.activeSelf).Select(panel => panel.name));
    Console.WriteLine($"{what,-22} state {playerController.currentState}, HP {s.player.textHP.text}, score {s.game.textScore.text}, "
        + $"ground y {s.player.GroundPrefab.transform.position.y}, shown {panels}, adCount {PlayerPrefs.GetInt("AdCount")}, "
        + $"credits {PlayerPrefs.GetInt("TotalCredits")}; {result}");
}
