// The host's part that Unity plays: the scene table, laid as the scene files would lay them, with blank art that is named.
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>Build indices: 0 title, 1-15 levels, 16 menu.</summary>
	public static readonly string[] names = new[] { "title" }.Concat(Enumerable.Range(1, 15).Select(i => "level" + i)).Append("menu").ToArray();

	/// <summary>
	/// Must run before the first Engine.Load, which calls layScene to lay each level; Host.Start
	/// keeps that order.
	/// </summary>
	public static void Install()
	{
		Engine.sceneNames = names;
		Engine.layScene = index =>
		{
			// Index 0 lays the title and 16 the menu; every other index, not only 1 to 15, lays
			// the one shared level layout.
			if (index == 0)
				Title();
			else if (index == 16)
				Menu();
			else
				Level();
		};
	}

	static Texture2D Art(string name) => new Texture2D { name = name };

	static AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };

	static Material Skin(Texture texture) => new Material { mainTexture = texture };

	/// <summary>
	/// The new GameObject joins the scene in its constructor, so each script's Awake runs as Fill
	/// adds it, and it sees only the parts listed before it.
	/// </summary>
	static GameObject Make(string name, Vector3 at, params Component[] parts) => Fill(new GameObject(name), at, parts);

	/// <summary>
	/// Engine.Prefab takes the object out of the scene first, so no Awake runs on these parts until
	/// Instantiate clones them in. The prefab sits at the origin, and clones are shifted from
	/// there.
	/// </summary>
	static GameObject Prefab(string name, params Component[] parts) => Fill(Engine.Prefab(new GameObject(name)), default, parts);

	static GameObject Fill(GameObject o, Vector3 at, Component[] parts)
	{
		o.transform.position = at;
		foreach (Component part in parts)
			o.AddComponent(part);
		return o;
	}

	/// <summary>
	/// The tag is set only after every part is added, so a camera script asking for Camera.main in
	/// Awake finds nothing; by Start, in the first frame, it finds this object.
	/// </summary>
	static void Camera(params Component[] parts) => Make("Main Camera", new Vector3(0, 0, -10), parts).tag = "MainCamera";

	static void Title()
	{
		Camera(new Camera());
		Make("fader", new Vector3(0, 0, 1), new Renderer { material = new Material { color = new Color(0, 0, 0, 0) } }, new FadeToMenu());
		Texture2D button = Art("start");
		Make("start button", default, new GUITexture { texture = button }, new startbutton(), new startnewgame { textura = button, texturaover = Art("start over") }, new GUITexturePlacingFire { xfactor = 10, yfactor = 40, xdistancefact = 10, ydistancefact = 10 }, new fingerOver());
		Make("title", default, new GUIText { text = "title" }, new ResponsiveGuiFont { SmallFont = new Font { name = "small" }, MediumFont = new Font { name = "medium" }, LargeFont = new Font { name = "large" } }, new guitextcolor { color = Color.yellow });
	}

	static void Menu()
	{
		Camera(new Camera(), new onMouseDown());
		Texture2D locked = Art("lock");
		// Five columns three units apart and three rows: level1 sits at (-6, 3), level5 at (6, 3),
		// level6 at (-6, 0) and level15 at (6, -3), each with the lock skin. At the camera's 108
		// pixels per unit, level1 shows at 312,864.
		Transform[] tiles = Enumerable.Range(1, 15).Select(i => Make("level" + i, new Vector3(-6 + (i - 1) % 5 * 3, 3 - (i - 1) / 5 * 3, 0), new Renderer { material = Skin(locked) }, new BoxCollider { size = new Vector3(2, 2, 0.2f) }, new chooseLevel { @lock = locked, loadlevel = i }).transform).ToArray();
		// cube and textures run in the same order, so entry i - 1 of each belongs to level i.
		Make("scenes", default, new scenes { cube = tiles, textures = Enumerable.Range(1, 15).Select(i => (Texture) Art("tile" + i)).ToArray() });
	}

	static void Level()
	{
		GUISkin skin = new GUISkin();
		GUIText score = Make("score", default, new GUIText()).GetComponent<GUIText>();
		// Four life pictures share one spot near the top left; only lives3 starts enabled, so the
		// screen shows just that one.
		GameObject[] lives = Enumerable.Range(0, 4).Select(i => Make("lives" + i, default, new GUITexture { texture = Art("lives" + i), pixelInset = new Rect(40, 960, 200, 80), enabled = i == 3 })).ToArray();
		GUITexture win = Make("win", default, new GUITexture { texture = Art("win"), pixelInset = new Rect(560, 340, 800, 400), enabled = false }).GetComponent<GUITexture>();
		// win and lost share a rect centred on the 1920 by 1080 screen; lost has no texture, so
		// Host.Show lists nothing for it until one is set.
		GUITexture lost = Make("lost", default, new GUITexture { pixelInset = new Rect(560, 340, 800, 400), enabled = false }).GetComponent<GUITexture>();
		Texture lostPicture = Art("lost");
		GameObject next = Make("nextlevel", default, new nextlevel { guiSkin = skin, nextLevelTexture = Art("next level") });
		GameObject again = Make("restart", default, new restart { guiSkin = skin, restartLevelTexture = Art("restart") });
		GameObject menu = Make("backtomenu", default, new backtomenu { guiSkin = skin, backtomenuTexture = Art("back to menu") });
		Material[] bonus = new[] { 10, 30, 50, 100, 150, 200, 250, 300 }.Select(n => Skin(Art("score" + n))).ToArray();
		GameObject particle = Prefab("score particle", new Renderer());
		GameObject explosion = Prefab("explosion");
		Camera(new Camera(), new AudioSource(), new clickdetecting { score10 = bonus[0], score30 = bonus[1], score50 = bonus[2], score100 = bonus[3], score150 = bonus[4], score200 = bonus[5], score250 = bonus[6], score300 = bonus[7], scoreParticle = particle, crackSound = Clip("crack", 0.3f), scoreText = score }, new onMouseDown());
		AudioClip hit = Clip("ball hit", 0.3f);
		Transform[] balls = new[] { "yellow", "red", "blue", "green", "orange" }.Select(colour =>
		{
			// The tag set on the prefab reaches every clone, since Copy clones the GameObject's
			// fields; the one hit clip serves both the AudioSource and ballsound.
			GameObject ball = Prefab(colour, new Renderer { material = Skin(Art(colour)) }, new SphereCollider { radius = 0.4f }, new Rigidbody(), new AudioSource { clip = hit }, new chack { enabled = false, explosion = explosion }, new zlock(), new ballsound { collisionSound = hit });
			ball.tag = colour;
			return ball.transform;
		}).ToArray();
		GameObject container = Make("Container", new Vector3(0, 4.5f, 0), new instantiate { ballsArray = balls });
		// Spawns run from x -2.2 to 3.1; the glass's left edge lets about 3 balls in 100 pass by.
		Make("glass", new Vector3(0.93f, -3.25f, 0.5f), new BoxCollider { size = new Vector3(5.14f, 0.5f, 1) });
		GUIText timer = Make("timer", default, new GUIText(), new winLost { scores = score, winText = win, container = container, winText2 = lost, nextlevel = next, restart = again, backtomenu = menu, LostPicture = lostPicture, explosion = explosion }).GetComponent<GUIText>();
		// A trigger from y -8 to -4 across 30 units: a ball of radius 0.4 that misses the glass
		// enters it once its centre reaches -3.6, and Physics.Step then sends OnTriggerEnter to
		// killer.
		Make("below the glass", new Vector3(0, -6, 0), new BoxCollider { size = new Vector3(30, 4, 1), isTrigger = true }, new AudioSource { clip = Clip("glass break", 1) }, new killer { lives0 = lives[0], lives1 = lives[1], lives2 = lives[2], lives3 = lives[3], time = timer, container = container, winText2 = lost, winText = win, LostPicture = lostPicture, restart = again, backtomenu = menu });
		Make("level picture", default, new GUITexture { pixelInset = new Rect(1600, 960, 280, 80) }, new levelChange { texturesArray = Enumerable.Range(1, 15).Select(i => (Texture) Art("level" + i + " picture")).ToArray() });
		Texture2D open = Art("eyes open");
		GameObject fish = Make("fish", new Vector3(-6, -2, 0), new moveFish { openEyes = open, closedEyes = Art("eyes closed") });
		// Both eyes are children of the fish, so they share its active state and die with it.
		foreach (float x in new[] { -6.3f, -5.7f })
			Make("Alien", new Vector3(x, -1.8f, 0), new Renderer { material = Skin(open) }).transform.parent = fish.transform;
		Make("bubble", new Vector3(6, 1, 0), new Renderer { material = Skin(Art("bubble")) }, new SphereCollider { radius = 0.6f }, new AudioSource { clip = Clip("bubble pop", 0.2f) }, new click());
	}
}
