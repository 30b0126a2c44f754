/*
 * xUnit tests that drive Scenes as a user would: each builds a screen, feeds it typed lines, and
 * then compares the printed state lines or inspects objects and statics. Output is captured by
 * redirecting Console, and because the engine loop, PlayerPrefs, Screen and the counters are
 * static, tests run one at a time. Play returns one string per printed line, Transcript joins them
 * with " | " and drops the menu's notification note, and Level builds the level screen directly
 * for tests that change statics between frames.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test lays out its screen with the example's builders and types into it as a user would.
public class ScreenTests
{
	static string[] Play (string input, params string[] args)
	{
		StringWriter output = Capture();
		Scenes.Run(args, new StringReader(input));
		// lines[0] is the state after the opening frame, so lines[n] follows the nth typed line.
		return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
	}

	static string Transcript (string input, params string[] args)
	{
		// Dropping the note makes menu transcripts read like those of the other screens.
		return string.Join(" | ", Play(input, args)).Replace(", MogaNotif shown", "");
	}

	static StringWriter Capture ()
	{
		StringWriter output = new StringWriter();
		// Console.SetOut is process-wide, so everything Scenes prints from here on lands in this
		// writer.
		Console.SetOut(output);
		return output;
	}

	static void Level ()
	{
		Capture();
		// The opening frame is printed into a writer that nobody reads; only the later steps'
		// effects are checked.
		Scenes.Build("level", true, false);
		Scenes.Step("");
	}

	[Fact]
	public void MenuMovesAndClicksOnThePad ()
	{
		// Traced: start SinglePlayer, two downs reach Options, a clicks Options, and b clicks
		// Exit, the menu's back button, while the highlight stays on Options.
		Assert.Equal(new[] { "highlighted SinglePlayer, MogaNotif shown", "highlighted MultiPlayer, MogaNotif shown",
			"highlighted Options, MogaNotif shown", "clicked Options", "highlighted Options, MogaNotif shown",
			"clicked Exit", "highlighted Options, MogaNotif shown" }, Play("down\ndown\na\nb", "menu"));
		Assert.True(Moga_Input.registered);
		// Options is the only button still in Hover.
		foreach (string name in new[] { "SinglePlayer", "MultiPlayer", "Exit" })
			Assert.Equal(UIButtonColor.State.Normal, GameObject.Find(name).GetComponent<UIButton>().state);
	}

	[Theory]
	[InlineData("options", "down\na\nb", "Controls | DisplayButton | clicked DisplayButton | DisplayButton | clicked Back | DisplayButton")]
	[InlineData("newgame", "down\na\nb", "PlayNew | Weapons | clicked Weapons | Weapons | clicked Back | Weapons")]
	[InlineData("continue", "down\na\nb", "PlayContinue | Weapons | clicked Weapons | Weapons | clicked Back | Weapons")]
	[InlineData("multiplayer", "down\nup\na\nb", "BuyNow | Back | BuyNow | clicked BuyNow | BuyNow | clicked Back | BuyNow")]
	[InlineData("buy", "a\nx", "MyButton | MyButton | clicked MyButton | MyButton")]
	[InlineData("controls", "x\na", "MyButton | MyButton | clicked MyButton | MyButton")]
	[InlineData("next", "a\nleft", "NextButton | NextButton | clicked NextButton | NextButton")]
	public void PadScreensMoveAndClick (string screen, string input, string expected)
	{
		// The expected strings leave out "highlighted ", so each entry is just the highlighted
		// name or a click.
		Assert.Equal(expected, Transcript(input, screen).Replace("highlighted ", ""));
	}

	[Theory]
	[InlineData("menu", "SinglePlayer", "Exit")]
	[InlineData("options", "Controls", "Back")]
	[InlineData("newgame", "PlayNew", "Back")]
	[InlineData("continue", "PlayContinue", "Back")]
	public void UpAndDownWrapBothWays (string screen, string first, string last)
	{
		// up from the first button wraps to the last, and down then wraps back to the first.
		Assert.Equal("highlighted " + first + " | highlighted " + last + " | highlighted " + first, Transcript("up\ndown", screen));
	}

	[Theory]
	[InlineData("menu", "SinglePlayer", "MultiPlayer", "Exit")]
	[InlineData("options", "Controls", "DisplayButton", "Back")]
	[InlineData("newgame", "PlayNew", "Weapons", "Back")]
	[InlineData("continue", "PlayContinue", "Weapons", "Back")]
	[InlineData("multiplayer", "BuyNow", "Back", "Back")]
	public void AClicksTheButtonOfTheFrameStartAndBClicksBack (string screen, string first, string second, string back)
	{
		// With "down a" on one line, a clicks the button highlighted at the start of the frame,
		// not the one down moves to; on multiplayer, second and back are both Back.
		Assert.Equal(string.Format("highlighted {0} | clicked {0} | highlighted {1} | clicked {2} | highlighted {1}", first, second, back),
			Transcript("down a\nb", screen));
	}

	[Theory]
	[InlineData("menu")]
	[InlineData("options")]
	[InlineData("newgame")]
	[InlineData("continue")]
	[InlineData("multiplayer")]
	[InlineData("buy")]
	[InlineData("controls")]
	[InlineData("next")]
	public void NoPadMeansNoHighlightAndNoClick (string screen)
	{
		// Without a pad, every line, the opening one included, shows no highlight and no click.
		Assert.All(Play("up\ndown\nleft\nright\na\nb\nx", screen, "--no-pad"), line => Assert.Matches("^highlighted none(, MogaNotif hidden)?$", line));
	}

	[Fact]
	public void KeyIsDrawnOnceGot ()
	{
		// KeyGot set here does not show on the first line; only the typed key word makes the key
		// drawn.
		MissionControl.KeyGot = true;
		MissionControl.Spray = 3;
		string[] lines = Play("key", "level");
		Assert.Contains("drawn none", lines[0]);
		Assert.Equal(0, MissionControl.Spray);
		// The key is drawn at MissionControl.r1, 20,20 64x64, at scale 1.
		Assert.Contains("drawn key at 20,20 64x64", lines[1]);
	}

	[Fact]
	public void ZombieDiesOnDamage ()
	{
		// Traced: 100 hit points, less 60 gives 40, less another 60 gives -20; that kill adds 10
		// to score and Scores, 1 to Kills, and 1 to count and NextPOS.
		string[] lines = Play("hit 60\nhit 60", "level");
		Assert.Equal("hitPoints 40 and 100, score 0, Kills 0, Scores 0, count 0, NextPOS 0, drawn crosshair at 624,384 32x32, gone none", lines[1]);
		Assert.Equal("hitPoints -20 and 100, score 10, Kills 1, Scores 10, count 1, NextPOS 1, drawn crosshair at 624,384 32x32, score at 560,200 160x64, gone none", lines[2]);
		GameObject zombie = GameObject.Find("Zombie");
		ZombieDamage zombieDamage = zombie.GetComponent<ZombieDamage>();
		Assert.All(zombieDamage.Hands, hand => Assert.False(hand.activeSelf));
		Assert.False(zombieDamage.Head.enabled || zombie.GetComponent<CapsuleCollider>().enabled);
		Assert.False(zombie.GetComponent<Zombie>().enabled || zombie.GetComponent<NavMeshAgent>().enabled);
		Assert.Equal("Untagged", zombie.tag);
		Animation animation = zombie.GetComponent<Animation>();
		// Exactly one of the two death clips is playing, and at double speed.
		Assert.Single(zombieDamage.DeathAnim, clip => animation.IsPlaying(clip) && animation[clip].speed == 2);
	}

	[Fact]
	public void SecondZombieIsReplacedOnHits ()
	{
		// Zombie1's kill adds 20 to score but leaves Kills and Scores alone; after wait 6, Find no
		// longer sees it.
		string[] lines = Play("hit1 60\nhit1 60\nwait 6", "level");
		Assert.StartsWith("hitPoints 100 and 40, score 0,", lines[1]);
		Assert.StartsWith("hitPoints 100 and -20, score 20, Kills 0, Scores 0, count 1,", lines[2]);
		Assert.True(ZombieDamage1.isDead);
		Assert.EndsWith("gone Zombie1", lines[3]);
	}

	[Fact]
	public void HudIsScaledAndHiddenWhilePaused ()
	{
		// Screen is static, so the finally block restores 1280 by 800 for later tests.
		Screen.width = 1920;
		Screen.height = 1200;
		try
		{
			string[] lines = Play("key\nhit 100\npause\nresume", "level");
			// Scale 1.5: key 20,20 64x64 goes to 30,30 96x96, and score 560,200 160x64 goes to
			// 840,300 240x96.
			string drawn = "drawn crosshair at 936,576 48x48, key at 30,30 96x96, score at 840,300 240x96, gone none";
			Assert.EndsWith(drawn, lines[2]);
			// While paused, none of the three textures is drawn.
			Assert.EndsWith("drawn none, gone none", lines[3]);
			Assert.EndsWith(drawn, lines[4]);
		}
		finally
		{
			Screen.width = 1280;
			Screen.height = 800;
		}
	}

	[Fact]
	public void KillsAndScoresAddToWhatIsStored ()
	{
		Level();
		// Stored after the opening frame; the kill then adds 1 and 10 to them.
		PlayerPrefs.SetInt("Kills", 4);
		PlayerPrefs.SetInt("Scores", 50);
		Scenes.Step("hit 100");
		Assert.Equal(5, PlayerPrefs.GetInt("Kills"));
		Assert.Equal(60, PlayerPrefs.GetInt("Scores"));
	}

	[Fact]
	public void ScorePopupAndBodiesGoOnTime ()
	{
		// Times: the hit lands at 2/60 s; the score popup is still drawn 1.4 s later but not 1.5 s
		// later, and the body goes between 9.9 and 10 s after the hit, Zombie1 between 5.9 and 6
		// s.
		string[] lines = Play("hit 100\nwait 1.4\nwait 0.1\nwait 8.4\nwait 0.1", "level");
		Assert.Contains("score at", lines[2]);
		Assert.DoesNotContain("score at", lines[3]);
		Assert.EndsWith("gone none", lines[4]);
		Assert.EndsWith("gone Zombie", lines[5]);
		lines = Play("hit1 100\nwait 5.9\nwait 0.1", "level");
		Assert.EndsWith("gone none", lines[2]);
		Assert.EndsWith("gone Zombie1", lines[3]);
	}

	[Fact]
	public void SecondZombieIgnoresHitsAfterDeathAndItsCountWraps ()
	{
		Level();
		GameObject zombie1 = GameObject.Find("Zombie1");
		// The kill takes count from 5 to 0, and the second hit changes neither hit points nor
		// score.
		ZombieSpwaner.count = 5;
		Scenes.Step("hit1 100");
		Scenes.Step("hit1 100");
		Assert.Equal(0, ZombieSpwaner.count);
		Assert.Equal(0, zombie1.GetComponent<ZombieDamage1>().hitPoints);
		Assert.Equal(20, GameObject.Find("ScoreManager").GetComponent<ScoreManager>().score);
	}

	[Fact]
	public void GiftPopupMutesMusicAndEnablesClaimLate ()
	{
		// The claim button is still disabled about 5 s in and enabled by about 13 s, with the 20 s
		// clip played once and the music muted throughout.
		Assert.Equal(new[] { "music muted, clip played 1, claim button disabled, popup present",
			"music muted, clip played 1, claim button disabled, popup present",
			"music muted, clip played 1, claim button enabled, popup present" }, Play("wait 5\nwait 8", "gift"));
	}

	[Fact]
	public void ClaimedGiftUnmutesMusicAndRemovesThePopup ()
	{
		// Claimed in advance: no clip plays, the music stays unmuted, and the popup is gone from
		// the first line on.
		string line = Play("", "gift", "claimed")[0];
		Assert.StartsWith("music unmuted, clip played 0,", line);
		Assert.EndsWith("popup gone", line);
	}

	[Fact]
	public void ClipShorterThanEightSecondsEnablesClaimNextFrame ()
	{
		Capture();
		Scenes.Build("gift", true, false);
		// The length is changed after Build but before the first frame, so SantaGift's start-up
		// sees 5 s.
		GameObject.Find("SantaGift").GetComponent<SantaGift>().MsgAudio.length = 5;
		Scenes.Step("");
		Assert.False(GameObject.Find("ClaimButton").GetComponent<UIButton>().isEnabled);
		Scenes.Step("");
		Assert.True(GameObject.Find("ClaimButton").GetComponent<UIButton>().isEnabled);
	}
}
