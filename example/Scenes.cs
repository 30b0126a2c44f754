// The host's part: lays out one screen in code (scenes are not written), runs one frame for each
// line typed and prints what the screen shows. The tests lay out their screens through Build.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Set by whichever builder ran last (Pad, Level or Gift) to a closure over that screen's
	/// objects; Step calls it after every frame, so Build must run before the first Step.
	/// </summary>
	static Func<string> state;

	public static void Main (string[] args)
	{
		Run(args, Console.In);
	}

	public static void Run (string[] args, TextReader input)
	{
		// With the invariant culture, float.Parse reads "1.4" and the state line prints decimals
		// with a dot, whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// args[0] names the screen; Contains scans the whole array, so "--no-pad" and "claimed"
		// work in any position.
		Build(args[0], !args.Contains("--no-pad"), args.Contains("claimed"));
		// The empty first step runs the frame that calls Awake and Start, so the first printed
		// line is the opening state, before any typed line.
		Step("");
		string line;
		while ((line = input.ReadLine()) != null) Step(line);
	}

	// One frame of 1/60 s, or of `wait SECONDS`, with the pad words of the line pressed; then the
	// screen's state line.
	public static void Step (string line)
	{
		Moga_ControllerManager pad = GameObject.Find("MogaControllerManager").GetComponent<Moga_ControllerManager>();
		List<KeyCode> keys = new List<KeyCode>();
		float seconds = 1f / 60;
		// RemoveEmptyEntries tolerates repeated spaces, and an empty line gives no words, so the
		// frame is a plain 1/60 s one.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < words.Length; i++)
		{
			switch (words[i])
			{
				// Pad words only collect key codes; several on one line, such as "down a", are
				// pressed in the same frame.
				case "up": keys.Add(pad.p1ButtonDPadUp); break;
				case "down": keys.Add(pad.p1ButtonDPadDown); break;
				case "left": keys.Add(pad.p1ButtonDPadLeft); break;
				case "right": keys.Add(pad.p1ButtonDPadRight); break;
				case "a": keys.Add(pad.p1ButtonA); break;
				case "b": keys.Add(pad.p1ButtonB); break;
				case "x": keys.Add(pad.p1ButtonX); break;
				// The next word must be a number; with several waits on one line, the last one
				// wins.
				case "wait": seconds = float.Parse(words[++i]); break;
				// The damage is parsed only when an active Zombie is found: once it is gone, ?.
				// skips the whole call, i is not advanced, and the number is then reported as an
				// unknown word.
				case "hit": GameObject.Find("Zombie")?.SendMessage("ApplyDamage", float.Parse(words[++i])); break;
				case "hit1": GameObject.Find("Zombie1")?.SendMessage("Hit", float.Parse(words[++i])); break;
				case "key": MissionControl.KeyGot = true; break;
				// While this stays true, ScoreManager's OnGUI draws no crosshair, until a later
				// resume.
				case "pause": PauseMenu.isPaused = true; break;
				case "resume": PauseMenu.isPaused = false; break;
				default: Console.WriteLine("unknown word " + words[i]); break;
			}
		}
		// Every word is applied before the frame, so a hit lands before this frame's Update,
		// coroutines and OnGUI.
		EngineLoop.Frame(seconds, keys.ToArray());
		Console.WriteLine(state());
	}

	// Empties the scene and lays out the screen; the first frame runs Awake and Start.
	public static void Build (string screen, bool padAttached, bool giftClaimed)
	{
		EngineLoop.Clear();
		// These statics outlive EngineLoop.Clear, so they are reset here to keep one screen's run,
		// or one test, from leaking into the next.
		PlayerPrefs.DeleteAll();
		PauseMenu.isPaused = false;
		ZombieSpwaner.count = 0;
		NextPOS.Count = 0;
		Moga_Input.registered = false;
		// Step finds the manager by this exact name; padAttached is what its isControllerConnected
		// reports.
		new GameObject("MogaControllerManager").AddComponent<Moga_ControllerManager>().padAttached = padAttached;
		switch (screen)
		{
			case "menu":
				GameObject notif = new GameObject("MogaNotif");
				// It starts hidden, so "shown" on the menu line comes only from what the script
				// does with it.
				notif.SetActive(false);
				Pad<MogaMenu>("SinglePlayer", "MultiPlayer", "Options", "Exit").MogaNotif = notif;
				break;
			case "options": Pad<MogaOptions>("Controls", "DisplayButton", "AudioButton", "Back"); break;
			case "newgame": Pad<MogaNewGame>("PlayNew", "Weapons", "Back"); break;
			case "continue": Pad<MogaContinue>("PlayContinue", "Weapons", "Back"); break;
			case "multiplayer": Pad<MogaMultiplayer>("BuyNow", "Back"); break;
			case "buy": Pad<MogaBuy>("MyButton"); break;
			case "controls": Pad<MogaControls>("MyButton"); break;
			case "next": Pad<MogaNext>("NextButton"); break;
			case "level": Level(); break;
			case "gift": Gift(giftClaimed); break;
			default: throw new ArgumentException("no screen " + screen);
		}
	}

	// The screen's script with its buttons set by field name, as the inspector does.
	static T Pad<T> (params string[] names) where T : MonoBehaviour, new()
	{
		// The script's Awake and Start wait for the next frame, so the button fields set below are
		// already in place when they run.
		T script = new GameObject("Screen").AddComponent<T>();
		UIButton[] buttons = names.Select(Button).ToArray();
		// GetField(string) finds only public fields, so each name must match a public GameObject
		// field of T; otherwise it returns null and SetValue throws NullReferenceException.
		foreach (UIButton button in buttons) typeof(T).GetField(button.gameObject.name).SetValue(script, button.gameObject);
		// Lists every button in Hover, in the order given; after one "down" on the menu, this
		// prints "highlighted MultiPlayer, MogaNotif shown".
		state = () => "highlighted " + Listed(buttons.Where(b => b.state == UIButtonColor.State.Hover).Select(b => b.gameObject.name))
			+ (script is MogaMenu ? ", MogaNotif " + ((script as MogaMenu).MogaNotif.activeSelf ? "shown" : "hidden") : "");
		return script;
	}

	static UIButton Button (string name)
	{
		UIButton button = new GameObject(name).AddComponent<UIButton>();
		// The tests match this line, and it is printed before the state line of the same frame.
		button.onClick.Add(() => Console.WriteLine("clicked " + name));
		return button;
	}

	static void Level ()
	{
		ScoreManager scoreManager = new GameObject("ScoreManager").AddComponent<ScoreManager>();
		scoreManager.Crosshair = Blank("crosshair");
		// Centred in the 1280 by 800 layout: 624 + 32/2 = 640 and 384 + 32/2 = 400.
		scoreManager.r1 = new Rect(624, 384, 32, 32);
		MissionControl missionControl = new GameObject("MissionControl").AddComponent<MissionControl>();
		missionControl.key = Blank("key");
		missionControl.r1 = new Rect(20, 20, 64, 64);

		GameObject zombie = new GameObject("Zombie");
		zombie.tag = "Zombie";
		zombie.AddComponent<Zombie>();
		// The tests expect these components, and the colliders, to be disabled once the zombie
		// dies.
		zombie.AddComponent<NavMeshAgent>();
		zombie.AddComponent<CapsuleCollider>();
		Animation animation = zombie.AddComponent<Animation>();
		// The clips are added under the names that DeathAnim lists, so indexing the Animation by
		// either name gives a state.
		animation.AddClip(new AnimationClip(), "DeathBack");
		animation.AddClip(new AnimationClip(), "DeathFront");
		ZombieDamage zombieDamage = zombie.AddComponent<ZombieDamage>();
		zombieDamage.GOPos = zombie;
		zombieDamage.DeathAnim = new string[] { "DeathBack", "DeathFront" };
		zombieDamage.ScoreTex = Blank("score");
		zombieDamage.r1 = new Rect(560, 200, 160, 64);
		zombieDamage.Hands = new GameObject[] { new GameObject("LeftHand"), new GameObject("RightHand") };
		zombieDamage.Head = new GameObject("Head").AddComponent<CapsuleCollider>();

		GameObject zombie1 = new GameObject("Zombie1");
		ZombieDamage1 zombieDamage1 = zombie1.AddComponent<ZombieDamage1>();
		zombieDamage1.GOPos = zombie1;

		// Read fresh at every print: unset Kills and Scores read 0, drawn lists only this frame's
		// OnGUI textures, and gone names each zombie that Find no longer returns.
		state = () => string.Format("hitPoints {0} and {1}, score {2}, Kills {3}, Scores {4}, count {5}, NextPOS {6}, drawn {7}, gone {8}",
			zombieDamage.hitPoints, zombieDamage1.hitPoints, scoreManager.score, PlayerPrefs.GetInt("Kills"), PlayerPrefs.GetInt("Scores"),
			ZombieSpwaner.count, NextPOS.Count,
			Listed(GUI.drawn.Select(d => string.Format("{0} at {1},{2} {3}x{4}", d.image.name, d.position.x, d.position.y, d.position.width, d.position.height))),
			Listed(new string[] { "Zombie", "Zombie1" }.Where(name => GameObject.Find(name) == null)));
	}

	static void Gift (bool claimed)
	{
		// It is stored before the first frame, so it is in place before any script's Awake or
		// Start runs.
		if (claimed) PlayerPrefs.SetString("Gift", "Claimed");
		GameObject music = new GameObject("Music");
		// It sits on the same object as MusicManager, so MusicManager's audio property returns
		// this source.
		AudioSource musicSource = music.AddComponent<AudioSource>();
		MusicManager musicManager = music.AddComponent<MusicManager>();
		GameObject popup = new GameObject("SantaGift");
		// SantaGift's audio property returns this source, and its oneShots count is what "clip
		// played" shows.
		AudioSource voice = popup.AddComponent<AudioSource>();
		SantaGift santaGift = popup.AddComponent<SantaGift>();
		santaGift.MsgAudio = new AudioClip { name = "message", length = 20 };
		santaGift.ClaimButton = Button("ClaimButton");
		santaGift.musicManager = musicManager;
		state = () => string.Format("music {0}, clip played {1}, claim button {2}, popup {3}",
			musicSource.mute ? "muted" : "unmuted", voice.oneShots, santaGift.ClaimButton.isEnabled ? "enabled" : "disabled",
			GameObject.Find("SantaGift") != null ? "present" : "gone");
	}

	static Texture2D Blank (string name)
	{
		return new Texture2D { name = name };
	}

	static string Listed (IEnumerable<string> items)
	{
		// An empty list gives "none", as in "highlighted none" when no button is in Hover.
		return items.Any() ? string.Join(", ", items) : "none";
	}
}
