/*
 * Tests drive the game scene by scene and check what the player would see and hear. The
 * constructor resets shared static state before each test: screen size, saved level, the destroyed
 * counter, and console output, which is captured so sound lines can be read. Each test loads a
 * level with Load and can place balls by hand with Ball. It then steps time or sends text commands
 * such as click, touch, wait, escape and lift through Host.Run. Finally it checks the returned
 * text along with GUI text, PlayerPrefs and the children of Container.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads scenes through the example's table and drives them as the example does.</summary>
public class GameTests
{
	/// <summary>
	/// Holds every line written to Console after the constructor runs; tests search it for "sound
	/// ..." lines. xUnit builds a new instance for each test, so each test starts with an empty
	/// writer.
	/// </summary>
	readonly StringWriter sounds = new StringWriter();

	/// <summary>
	/// Scenes.Install runs before any Load; the screen size set here is what the title layout and
	/// the pixel conversions in Press work from.
	/// </summary>
	public GameTests()
	{
		Scenes.Install();
		Screen.width = 1920;
		Screen.height = 1080;
		PlayerPrefs.SetInt("killredlevel", 0);
		clickdetecting.destroyed = 0;
		Console.SetOut(sounds);
	}

	/// <summary>
	/// Steps a single Host.frame after loading, so assertions start from a scene that has been
	/// stepped once.
	/// </summary>
	static void Load(int level)
	{
		Engine.Load(level);
		Engine.Frame(Host.frame);
	}

	static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	static string Score => Find<GUIText>("score").text;

	static Transform Container => GameObject.Find("Container").transform;

	static void StopSpawning() => Container.GetComponent<instantiate>().enabled = false;

	/// <summary>
	/// Picks the spawner's prefab whose name equals colour and parents the copy under Container, so
	/// it is counted like a spawned ball. First throws InvalidOperationException if no prefab has
	/// that name.
	/// </summary>
	static Transform Ball(string colour, float x, float y)
	{
		Transform prefab = Container.GetComponent<instantiate>().ballsArray.First(b => b.name == colour);
		Transform ball = (Transform) UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
		ball.parent = Container;
		return ball;
	}

	/// <summary>
	/// Truncates the main camera's screen position to whole pixels, so a point at (700.8, 380.2) is
	/// sent as "click 700 380".
	/// </summary>
	static string Press(string how, Vector3 world)
	{
		Vector3 pixel = Camera.main.WorldToScreenPoint(world);
		return Host.Run(how + " " + (int) pixel.x + " " + (int) pixel.y);
	}

	static string Click(Transform target) => Press("click", target.position);

	/// <summary>
	/// Steps half-second frames until the timer text is exactly "0"; the loop never ends if the
	/// timer never shows that text.
	/// </summary>
	static void Expire()
	{
		while (Find<GUIText>("timer").text != "0")
			Engine.Frame(0.5f);
	}

	[Fact]
	public void Title_fades_in_and_out_then_loads_level_1()
	{
		// The two alpha windows check that the fader is partway through its fade at these times,
		// and the level must change only after the last wait.
		Host.Start();
		Material fader = GameObject.Find("fader").renderer.material;
		Host.Run("wait 3");
		Assert.InRange(fader.color.a, 0.85f, 0.95f);
		Host.Run("wait 1");
		Assert.InRange(fader.color.a, 0.5f, 0.6f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Run("wait 1.2");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void Start_button_hovers_under_a_finger_and_opens_the_menu()
	{
		Load(0);
		PlayerPrefs.SetInt("Status Start", 1);
		// Escape must clear the saved "Status Start" flag back to 0.
		Host.Run("escape");
		Assert.Equal(0, PlayerPrefs.GetInt("Status Start"));
		// At 1920x1080 the button sits at (640, 360) with size 200x50, so a touch at (700, 380)
		// falls inside it and shows the hover texture, while a touch at (100, 100) does not.
		Assert.Contains("texture start over at 640,360 200x50", Host.Run("touch 700 380"));
		Assert.Contains("texture start at", Host.Run("touch 100 100"));
		Host.Run("touch 700 380");
		Assert.Contains("texture start at", Host.Run("lift"));
		Assert.StartsWith("level 16", Host.Run("click 700 380"));
	}

	[Theory]
	[InlineData(700, 1000, "small")]
	[InlineData(1200, 600, "medium")]
	[InlineData(1920, 1080, "large")]
	public void Title_lays_itself_out_by_screen_size(int width, int height, string font)
	{
		Screen.width = width;
		Screen.height = height;
		Load(0);
		// The inset is a third of each screen side in integer division, so 700x1000 gives (233,
		// 333).
		Assert.Equal(new Rect(width / 3, height / 3, 200, 50), Find<GUITexture>("start button").pixelInset);
		GUIText title = Find<GUIText>("title");
		Assert.Equal(font, title.font.name);
		Assert.Equal(Color.yellow, title.material.color);
	}

	[Fact]
	public void Menu_unlocks_a_tile_past_the_saved_level_and_opens_only_unlocked_tiles()
	{
		// With level 2 saved, tile 3 is open and tile 4 is still locked. Clicking the locked tile
		// leaves the menu (level 16) loaded.
		PlayerPrefs.SetInt("killredlevel", 2);
		Load(16);
		string screen = Host.Show();
		Assert.Contains("object level3 tile3 at", screen);
		Assert.Contains("object level4 lock at", screen);
		Assert.StartsWith("level 16", Click(GameObject.Find("level4").transform));
		Assert.StartsWith("level 3", Click(GameObject.Find("level3").transform));
	}

	[Fact]
	public void A_touch_on_a_tile_opens_its_level()
	{
		Load(16);
		Assert.StartsWith("level 1", Press("touch", GameObject.Find("level1").transform.position));
	}

	[Theory]
	[InlineData(1, "0/3000", "200", 0.55f)]
	[InlineData(6, "0/5000", "170", 0.45f)]
	[InlineData(12, "0/6000", "160", 0.27f)]
	[InlineData(15, "0/9000", "900", 0.2f)]
	public void A_level_starts_with_its_target_timer_picture_and_spawn_interval(int level, string score, string timer, float interval)
	{
		Load(level);
		Assert.Equal(score, Score);
		Assert.Equal(timer, Find<GUIText>("timer").text);
		Assert.Equal("level" + level + " picture", Find<GUITexture>("level picture").texture.name);
		// Times the first two spawns. The 0.034 tolerance absorbs the frame step, because spawns
		// can only be seen on frame boundaries.
		float[] spawns = new float[2];
		for (int count = 1; count <= 2; count++)
		{
			while (Container.Cast<Transform>().Count() < count)
				Engine.Frame(Host.frame);
			spawns[count - 1] = Time.time;
		}
		Assert.Equal(interval, spawns[1] - spawns[0], 0.034f);
	}

	[Fact]
	public void Balls_spawn_at_the_line_under_the_container_held_at_z_0_and_sound_on_landing()
	{
		Load(1);
		while (!Container.Cast<Transform>().Any())
			Engine.Frame(Host.frame);
		Transform ball = Container.Cast<Transform>().Single();
		Assert.Contains(ball.name, new[] { "yellow(Clone)", "red(Clone)", "blue(Clone)", "green(Clone)", "orange(Clone)" });
		Assert.Equal(4.5f, ball.position.y);
		Assert.InRange(ball.position.x, -2.2f, 3.1f);
		// Pushes the ball off z = 0; after two seconds it must be back at z = 0 and must have
		// played its landing sound at volume 0.7.
		ball.position = new Vector3(ball.position.x, ball.position.y, 1);
		Host.Run("wait 2");
		Assert.Equal(0, ball.position.z);
		Assert.Contains("sound ball hit 0.7", sounds.ToString());
	}

	[Fact]
	public void A_ball_sounds_softer_on_each_silent_hit_then_stays_quiet_until_volumeUp()
	{
		Load(1);
		StopSpawning();
		Transform ball = Ball("red", 0, -2.6f);
		Engine.Frame(Host.frame);
		// Hits one to three get quieter (0.7, 0.4, 0.2), the fourth silent hit plays nothing, and
		// each volumeUp hit plays 0.7 again, giving five lines from six hits.
		foreach (bool volumeUp in new[] { false, false, false, false, true, true })
		{
			ballsound.volumeUp = volumeUp;
			ball.SendMessage("OnCollisionEnter");
			Host.Run("wait 0.4");
		}
		string[] played = sounds.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
		Assert.Equal(new[] { "0.7", "0.4", "0.2", "0.7", "0.7" }, played.Select(line => line.Split(' ').Last()));
	}

	[Fact]
	public void Tapping_a_ball_in_a_group_bursts_the_group_and_adds_its_bonus()
	{
		Load(1);
		StopSpawning();
		Transform[] reds = { Ball("red", 0, -2.6f), Ball("red", 0.8f, -2.6f), Ball("red", 0.4f, -1.9f) };
		Transform blue = Ball("blue", 1.6f, -2.6f);
		Engine.Frame(Host.frame);
		Click(reds[0]);
		// The score must not change on the click itself; the bonus of 30 for the three touching
		// reds appears only after 0.2 s, and the separate blue ball stays.
		Assert.Equal("0/3000", Score);
		Host.Run("wait 0.2");
		Assert.Equal("30/3000", Score);
		Assert.Equal(new[] { blue }, Container.Cast<Transform>());
	}

	[Theory]
	[InlineData(2, 0)]
	[InlineData(3, 30)]
	[InlineData(4, 50)]
	[InlineData(5, 100)]
	[InlineData(6, 150)]
	[InlineData(7, 200)]
	[InlineData(8, 250)]
	[InlineData(9, 300)]
	public void A_chain_scores_by_its_size(int size, int bonus)
	{
		Load(1);
		StopSpawning();
		// Balls 0.05 apart overlap, so all of them form one chain. A pair scores nothing, three
		// score 30, four score 50, and from five up each extra ball adds 50.
		Transform[] reds = Enumerable.Range(0, size).Select(i => Ball("red", i * 0.05f, -2.6f)).ToArray();
		Engine.Frame(Host.frame);
		Click(reds[0]);
		Host.Run("wait 0.2");
		Assert.Equal(bonus + "/3000", Score);
	}

	[Theory]
	[InlineData("120/3000", "70/3000")]
	[InlineData("30/3000", "0/3000")]
	public void A_lone_ball_costs_50_floored_at_0(string before, string after)
	{
		Load(1);
		StopSpawning();
		Transform ball = Ball("red", 0, -2.6f);
		Engine.Frame(Host.frame);
		Find<GUIText>("score").text = before;
		Click(ball);
		Assert.Equal(after, Score);
		Assert.Equal(new[] { ball }, Container.Cast<Transform>());
	}

	[Fact]
	public void Each_ball_that_misses_the_glass_costs_a_life_and_the_third_shows_the_lost_picture()
	{
		Load(1);
		StopSpawning();
		foreach (int left in new[] { 2, 1, 0 })
		{
			// At x = -6 the ball falls outside the glass. After each miss exactly one lives
			// picture stays enabled, whose index equals the lives left.
			Ball("red", -6, -3.5f);
			Host.Run("wait 0.3");
			Assert.Empty(Container.Cast<Transform>());
			Assert.Equal(new[] { left }, Enumerable.Range(0, 4).Where(i => Find<GUITexture>("lives" + i).enabled));
		}
		// The lost screen and its buttons appear only between 0.5 s and 1 s after the third miss.
		Assert.DoesNotContain("button restart", Host.Run("wait 0.5"));
		string screen = Host.Run("wait 0.5");
		Assert.Contains("texture lost at", screen);
		Assert.Contains("button restart", screen);
		Assert.Contains("button back to menu", screen);
	}

	[Theory]
	[InlineData(1, 0, "next level", 1)]
	[InlineData(3, 5, "next level", 5)]
	[InlineData(15, 2, "back to menu", 2)]
	public void Time_out_at_the_target_wins_raises_the_saved_level_and_clears_the_balls(int level, int saved, string button, int unlocked)
	{
		PlayerPrefs.SetInt("killredlevel", saved);
		Load(level);
		StopSpawning();
		Ball("red", 0, -2.6f);
		Ball("blue", 1, -2.6f);
		Find<GUIText>("score").text = "9000/9000";
		Expire();
		Host.Run("wait 1");
		// The balls are removed over time: one is still there after the first second, and none
		// after the second.
		Assert.Single(Container.Cast<Transform>());
		string screen = Host.Run("wait 1");
		Assert.Contains("texture win at", screen);
		Assert.Single(GUI.drawn);
		Assert.Contains("button " + button, screen);
		Assert.Equal(unlocked, PlayerPrefs.GetInt("killredlevel"));
		Assert.Empty(Container.Cast<Transform>());
	}

	[Fact]
	public void Time_out_below_the_target_loses_and_stops_the_spawning()
	{
		Load(1);
		Expire();
		int balls = Container.Cast<Transform>().Count();
		Assert.DoesNotContain("texture lost", Host.Run("wait 0.5"));
		string screen = Host.Run("wait 2");
		Assert.Contains("texture lost at", screen);
		Assert.Contains("button restart", screen);
		Assert.Contains("button back to menu", screen);
		// The ball count at time-out must not grow while the lost screen appears, which shows
		// spawning stopped.
		Assert.Equal(balls, Container.Cast<Transform>().Count());
	}

	[Theory]
	[InlineData("nextlevel", 3)]
	[InlineData("restart", 2)]
	[InlineData("backtomenu", 16)]
	public void A_button_loads_its_level(string button, int loaded)
	{
		Load(2);
		// Activates one button object by hand. Clicking the centre of the only rectangle drawn
		// must load its level and remove the button from the scene.
		GameObject shown = Engine.scene.Find(o => o.name == button);
		shown.active = true;
		Host.Run("wait 0");
		Rect r = GUI.drawn.Single().rect;
		Host.Run("click " + (int) (r.x + r.width / 2) + " " + (int) (r.y + r.height / 2));
		Assert.Equal(loaded, Application.loadedLevel);
		Assert.DoesNotContain(shown, Engine.scene);
	}

	[Fact]
	public void Escape_in_a_level_goes_back_to_the_menu()
	{
		Load(5);
		Assert.StartsWith("level 16", Host.Run("escape"));
	}

	[Fact]
	public void The_fish_blinks_each_alien_in_turn_and_the_bubble_pops()
	{
		Load(1);
		moveFish fish = Find<moveFish>("fish");
		// Disables the fish's own update so that only the coroutine started here changes the eye
		// textures, which blink one alien at a time at 0.1 s steps.
		fish.enabled = false;
		Material[] eyes = fish.GetComponentsInChildren(typeof(Renderer)).Select(r => ((Renderer) r).material).ToArray();
		fish.StartCoroutine(fish.changeTexture());
		Assert.Equal(new[] { "eyes closed", "eyes open" }, eyes.Select(m => m.mainTexture.name));
		Host.Run("wait 0.1");
		Assert.Equal(new[] { "eyes open", "eyes closed" }, eyes.Select(m => m.mainTexture.name));
		Host.Run("wait 0.1");
		Assert.Equal(new[] { "eyes open", "eyes open" }, eyes.Select(m => m.mainTexture.name));
		Transform bubble = GameObject.Find("bubble").transform;
		Click(bubble);
		Assert.Contains("sound bubble pop", sounds.ToString());
		// The bubble plays its pop sound at once but is removed from the scene only after 0.1 s.
		Assert.Contains(bubble.gameObject, Engine.scene);
		Host.Run("wait 0.1");
		Assert.DoesNotContain(bubble.gameObject, Engine.scene);
	}
}
