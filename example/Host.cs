// The console host: it does the engine's part. It builds the scene the game's code expects (as the
// Unity scene and its prefabs hold it), starts it, advances time and presses the buttons a user types.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;
using State = GameManager.GameState;

public static class Host
{
	/// <summary>
	/// Number of items built under each level's Objects node, and the count each LevelController is
	/// given as number_of_objects.
	/// </summary>
	public const int objectsPerLevel = 8;
	/// <summary>
	/// Number of boxes, each holding an ImageButton-tagged button, built in each level's Grid.
	/// </summary>
	public const int soughtPerLevel = 5;

	/// <summary>
	/// LoadScene ends any running scene, so calling this again starts over; after Build, one
	/// zero-length frame runs the Start methods, where MenuManager opens the MainMenu state.
	/// </summary>
	public static void Start()
	{
		Engine.LoadScene(Build);
	}

	public static void Command(string line)
	{
		// Splitting at most once keeps everything after the first space as one argument; a blank
		// line gives "" and does nothing, and a missing argument throws out to the caller.
		string[] words = line.Trim().Split(' ', 2);
		switch (words[0])
		{
			case "click": Engine.Step(() => Click(words[1].Split(' '))); break;
			case "tap": Engine.Step(() => GameObject.Find(words[1]).SendMessage("OnClick")); break;
			// Invariant culture makes "wait 1.5" mean 1.5 seconds in any locale; Advance rounds
			// that to 75 frames of 0.02 seconds.
			case "wait": Engine.Advance(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
			case "show": Show(); break;
			case "": break;
			default: Console.WriteLine("commands: click Component.Method [ARG] ..., tap NAME, wait SECONDS, show"); break;
		}
	}

	// Each Component.Method is a call a button is wired to, on the newest live component of that type;
	// a word after it is its argument: a GameObject under that component's object, or a game state.
	static void Click(string[] words)
	{
		// Example: "click MenuManager.PushMenu ModeSelection
		// SelectLevelController.LevelBtnCallBack 3" makes two calls in one frame: PushMenu with
		// the enum value ModeSelection, then LevelBtnCallBack with the child object named "3".
		for (int i = 0; i < words.Length; i++)
		{
			string[] call = words[i].Split('.');
			// The next word is this call's argument only when it has no dot; otherwise it starts
			// the next call and this one gets null.
			string argument = i + 1 < words.Length && !words[i + 1].Contains('.') ? words[++i] : null;
			Type type = typeof(GameManager).Assembly.GetType(call[0]) ?? throw new ArgumentException("no component " + call[0]);
			// Only components on active objects are found, so an inactive menu prefab is never the
			// target; Last picks the most recently created one, such as the copy opened last, and
			// throws when none is active.
			var target = (Component)Object.FindObjectsOfType(type).Last();
			MethodInfo method = type.GetMethod(call[1]) ?? throw new ArgumentException("no method " + words[i]);
			// Only the first parameter is filled; a method with none is invoked with no arguments.
			Type parameter = method.GetParameters().FirstOrDefault()?.ParameterType;
			// An enum parameter takes the word as a value name; any other takes the object of that
			// name among the target's active descendants, its own object included, and First
			// throws when none matches.
			object[] arguments = parameter == null ? null : new[] { parameter.IsEnum ? Enum.Parse(parameter, argument)
				: target.GetComponentsInChildren<Transform>().First(t => t.gameObject.name == argument).gameObject };
			// Each call sees one touch at (400, 240), so game code that reads a touch during it
			// finds one.
			Input.touches = new[] { new Touch { position = new Vector2(400, 240) } };
			// DoNotWrapExceptions lets the game's exception propagate as itself rather than as a
			// TargetInvocationException, so the printed error is the game's own message.
			method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}
	}

	static void Show()
	{
		// Menus print bottom first, since PushMenu appends each copy, e.g. "menus: MainMenu >
		// LevelSelection".
		Console.WriteLine("menus: " + string.Join(" > ", Singleton<MenuManager>.Instance.openMenus.Select(m => m.state)));
		// Only labels on active objects are listed, and those with null text are skipped.
		foreach (UILabel label in Object.FindObjectsOfType(typeof(UILabel)))
			if (label.text != null) Console.WriteLine(label.gameObject.name + ": " + label.text);
		NuttyPlayer player = Singleton<GameManager>.Instance.player;
		Console.WriteLine("player: coins " + player.coins + ", experience " + player.experience);
		// The button report appears only while a MainMenu copy is active.
		var menu = (MainMenu)Object.FindObjectOfType(typeof(MainMenu));
		if (menu != null)
			foreach (GameObject button in new[] { menu.playBtn, menu.storeBtn, menu.feedbackBtn, menu.dailybonusBtn })
				Console.WriteLine(button.name + " button: " + (button.collider.enabled ? "on" : "off"));
	}

	static void Build()
	{
		GameObject manager = Make("GameManager", null, "GameManager");
		GameManager game = manager.AddComponent<GameManager>();
		game.initialState = State.MainMenu;
		game.player = manager.AddComponent<NuttyPlayer>();
		// The AudioSource must share SoundManager's object, since Play fetches it with
		// GetComponent.
		manager.AddComponent<AudioSource>();
		game.soundManager = manager.AddComponent<SoundManager>();
		// Each public AudioClip field gets a clip named after the field, so a played sound prints
		// as that name.
		foreach (FieldInfo clip in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			clip.SetValue(game.soundManager, new AudioClip { name = clip.Name });
		manager.AddComponent<InAppPurchases>();
		manager.AddComponent<UniversalAnalytics>().GAPrefab = Make("GAv3").AddComponent<GoogleAnalyticsV3>();
		MenuManager menus = manager.AddComponent<MenuManager>();
		Make("Camera", null, "Camera").AddComponent<Camera>();
		// PushMenu opens every entry whose state matches, so each state is listed once to open a
		// single copy.
		menus.menus = new BaseMenu[] { MainMenu(), LevelSelection(), ModeSelection(), Levels(), Menu<StoryBoard>(State.StoryBoard, "StoryBoard"),
			Menu<FinalScreen>(State.ScoreBoard), GameOver(), Popup<FeedBack>(State.FeedBack), Popup<ExitPopUp>(State.ExitPopUp),
			Popup<ComingSoon>(State.ComingSoonPopUp), Menu<BaseMenu>(State.Store) };
	}

	static BaseMenu MainMenu()
	{
		MainMenu menu = Menu<MainMenu>(State.MainMenu);
		GameObject root = menu.gameObject;
		menu.playBtn = Button("play", root, false);
		menu.storeBtn = Button("store", root);
		menu.feedbackBtn = Button("feedback", root);
		menu.dailybonusBtn = Button("dailybonus", root);
		menu.assets_obj = Make("assets", root);
		Tween<TweenPosition>(menu.assets_obj);
		menu.dailybonusPopup = Make("dailybonus_popup", root);
		Tween<TweenScale>(menu.dailybonusPopup);
		Make("RateUs", root).AddComponent<RateUs>().pkgName = "com.example.hiddenobjects";
		Share share = Make("Share", root).AddComponent<Share>();
		share.subject = "Hidden objects";
		share.text = "Can you find them all?";
		return menu;
	}

	static BaseMenu LevelSelection()
	{
		SelectLevelController menu = Menu<SelectLevelController>(State.LevelSelection);
		// Twenty Currency buttons named "1" to "20"; SelectLevelController.Start fills them by
		// index from DataProvider.getLevelsData, which therefore needs at least twenty entries.
		menu.level_buttons = Enumerable.Range(1, 20).Select(n =>
		{
			Currency level = Make(n.ToString(), menu.gameObject).AddComponent<Currency>();
			level.label_price = Label("price_" + n, level.gameObject);
			level.coin_icon = Make("coin_" + n, level.gameObject);
			return level;
		}).ToArray();
		return menu;
	}

	static BaseMenu ModeSelection()
	{
		ModeSelection menu = Menu<ModeSelection>(State.ModeSelection);
		GameObject root = menu.gameObject;
		menu.exp_for_picture_mode = 0;
		menu.exp_for_silhouette_mode = 100;
		menu.exp_for_text_mode = 250;
		menu.exp_for_random_mode = 400;
		menu.picture_exp_lb = Label("picture_exp", root);
		menu.silhouette_exp_lb = Label("silhouette_exp", root);
		menu.text_exp_lb = Label("text_exp", root);
		menu.random_exp_lb = Label("random_exp", root);
		menu.requiredXP = Label("requiredXP", root, "More experience needed");
		Tween<TweenAlpha>(menu.requiredXP.gameObject);
		Tween<TweenScale>(menu.requiredXP.gameObject);
		foreach (string mode in new[] { "picture", "silhouette", "text", "random" })
			Make(mode + "_mode_btn", root);
		return menu;
	}

	static BaseMenu Levels()
	{
		Levels menu = Menu<Levels>(State.Levels);
		menu.levels = Enumerable.Range(1, 20).Select(n => Level(n, menu.gameObject)).ToArray();
		return menu;
	}

	static GameObject Level(int number, GameObject parent)
	{
		GameObject level = Make("level_" + number, parent);
		// Each level starts inactive, so none of its behaviours wake or run until it is activated.
		level.SetActive(false);
		LevelController controller = level.AddComponent<LevelController>();
		controller.number_of_objects = objectsPerLevel;
		controller.timer_dec_sec = 120;
		controller.win_bonus = 50;
		controller.num_of_wrong_taps = 3;
		GameObject objects = Make("Objects", level, "Objects");
		for (int i = 1; i <= objectsPerLevel; i++)
		{
			GameObject item = Make(i.ToString(), objects);
			item.AddComponent<UISprite>();
			Tween<TweenScale>(item);
			// Items step 60 units along x while y cycles 40, 80, 0; item 4 sits at (240, 40).
			item.transform.localPosition = new Vector3(60 * i, 40 * (i % 3), 0);
		}
		GameObject grid = Make("Grid", level, "Grid");
		grid.AddComponent<UIGrid>();
		grid.AddComponent<MyScrollView>();
		for (int i = 1; i <= soughtPerLevel; i++)
		{
			GameObject box = Make("box_" + i, grid);
			Tween<TweenScale>(box);
			Tween<TweenAlpha>(box);
			Make("button_" + i, box, "ImageButton").AddComponent<UISprite>();
		}
		// The text 02:00 matches timer_dec_sec's 120 seconds; the Timer tag is found only once the
		// level is active.
		Label("Timer", level, "02:00").gameObject.tag = "Timer";
		controller.hint_block_box = Make("hint_box", level);
		controller.hint_block_box.AddComponent<UISprite>().fillAmount = 0;
		controller.hint_block_box.AddComponent<Collider>().enabled = false;
		controller.object_particle = Make("object_particle", level);
		controller.object_particle.AddComponent<ParticleEmitter>();
		controller.hint_particle = Make("hint_particle", level);
		controller.hint_particle.AddComponent<ParticleEmitter>();
		controller.wrong_tap_image = Make("wrong_tap", level);
		Tween<TweenAlpha>(controller.wrong_tap_image);
		return level;
	}

	static BaseMenu GameOver()
	{
		GameOver menu = Menu<GameOver>(State.GameOver);
		GameObject root = menu.gameObject;
		menu.level_lb = Label("level", root);
		menu.coin_lb = Label("coins", root);
		menu.exp_lb = Label("experience", root);
		menu.coin_icon = Make("coin_icon", root);
		Tween<TweenScale>(menu.coin_icon);
		menu.exp_icon = Make("exp_icon", root);
		Tween<TweenScale>(menu.exp_icon);
		return menu;
	}

	// A menu prefab: inactive, so that only the copies MenuManager opens run.
	static T Menu<T>(State state, string tag = "Untagged") where T : BaseMenu, new()
	{
		GameObject root = Make(state.ToString(), null, tag);
		// Instantiate copies activeSelf, so each opened copy stays inactive until PushMenu's
		// SetActive(true) runs its Awake and OnEnable.
		root.SetActive(false);
		T menu = root.AddComponent<T>();
		menu.state = state;
		return menu;
	}

	// A popup grows in with its scale tween when it opens.
	static T Popup<T>(State state) where T : BaseMenu, new()
	{
		T menu = Menu<T>(state);
		// Unlike Tween<T>, this tween stays enabled, so it runs from the copy's first active
		// frame.
		menu.gameObject.AddComponent<TweenScale>();
		return menu;
	}

	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
	{
		// The constructor registers the object with the engine at once; a null parent leaves it a
		// root.
		var made = new GameObject(name) { tag = tag };
		if (parent != null) made.transform.parent = parent.transform;
		return made;
	}

	static GameObject Button(string name, GameObject parent, bool on = true)
	{
		GameObject button = Make(name, parent);
		// Show reports this collider's enabled flag as the button being on or off.
		button.AddComponent<Collider>().enabled = on;
		return button;
	}

	static UILabel Label(string name, GameObject parent, string text = null)
	{
		UILabel label = Make(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	// A tween that waits for the game to play it.
	static void Tween<T>(GameObject target) where T : UITweener, new()
	{
		// The stub tween does not advance until PlayForward or PlayReverse enables it.
		target.AddComponent<T>().enabled = false;
	}
}
