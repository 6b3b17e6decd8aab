// The start: it does the Unity host's part for the menu scripts. It builds each scene's objects as
// the scenes would hold them, reads one command a line, runs frames and prints what a player would
// see and what the scripts asked of the engine and the stand-ins.
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	public const string Help = "commands: tap NAME | escape | swipe CAROUSEL left|right | touch | wait SECONDS | pause | gameover SCORE HIGHSCORE";

	/// <summary>
	/// The index matches ToggleButton.On (0) and Off (1), with 2 as the not-bought look; Wire names
	/// the state children after these words and Settle prints them back.
	/// </summary>
	private static string[] s_states = { "ON", "OFF", "not bought" };

	public static void Main()
	{
		Console.WriteLine(Help);
		Console.WriteLine(Start());
		string line;
		// Stops once a script calls Application.Quit, which sets Engine.HasQuit, or when input
		// ends.
		while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
		{
			// A missing word throws IndexOutOfRangeException and an unparsable number throws
			// FormatException; both print the help and the loop goes on, while any other exception
			// ends the program.
			try
			{
				Console.WriteLine(Run(line));
			}
			catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
			{
				Console.WriteLine(Help);
			}
		}
	}

	public static string Start()
	{
		Engine.Levels = new[] { "Menu Home", "Menu Modes", "Menu Teams", "Menu Store", "Menu Loading", "Tutorial", "Game" };
		// LoadLevel only records the name; BuildScene builds the scene in Settle's first frame,
		// and its scripts get Start in the second.
		Engine.BuildScene = Build;
		Application.LoadLevel("Menu Home");
		return Settle();
	}

	public static string Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.Length > 0 ? words[0] : "")
		{
			case "tap":
				// Only an active object can be tapped, and the first one with that name wins; Wire
				// names the object for a field m_x simply x.
				GameObject target = Engine.Scene.FirstOrDefault(g => g.name == words[1] && g.activeSelf);
				if (target == null)
				{
					return "nothing to tap named " + words[1];
				}
				// A Button raises Click with Input.mousePosition, which the host never sets.
				target.SendMessage("OnMouseUpAsButton");
				return Settle();
			case "escape":
				// Read during Settle's first frame, then cleared by Engine.Frame at that frame's
				// end.
				Input.keyUp = KeyCode.Escape;
				return Settle();
			case "swipe":
				// Any word other than left swipes right. For example, swipe teams left goes down
				// at (0.5, 0.7), which is (400, 336) on the 800 by 480 screen, then moves and
				// lifts at (160, 336).
				return Swipe(0.5f, Band(words[1]), words[2] == "left" ? -0.3f : 0.3f);
			case "touch":
				// A height of 0.05 is below both bands Carousel gives its touch areas, 0.15 to
				// 0.45 and 0.55 to 0.85.
				Touch(TouchPhase.Began, 0.5f, 0.05f);
				Touch(TouchPhase.Ended, 0.5f, 0.05f);
				return Settle();
			case "wait":
				// InvariantCulture parses "1.5" the same in any locale. The clock moves by seconds
				// times Time.timeScale, so at time scale 0 no Invoke comes due.
				Engine.Frame(float.Parse(words[1], CultureInfo.InvariantCulture));
				return Settle();
			case "pause":
				Overlay<MenuPause>("pause", "m_rateURL", "http://127.0.0.1/rate");
				return Settle();
			case "gameover":
				MenuGameOver gameOver = Overlay<MenuGameOver>("game over", null, null);
				gameOver.DisplayScore(int.Parse(words[1]));
				gameOver.DisplayHighScore(int.Parse(words[2]));
				return Settle();
		}
		return Help;
	}

	/// <summary>
	/// A drag across the screen in normalized coordinates: down at (x, y), then dx to the right.
	/// </summary>
	public static string Swipe(float x, float y, float dx)
	{
		Touch(TouchPhase.Began, x, y);
		Touch(TouchPhase.Moved, x + dx, y);
		Touch(TouchPhase.Ended, x + dx, y);
		return Settle();
	}

	/// <summary>
	/// Each phase is one frame with a single touch in pixels; Engine.Frame clears the touches
	/// afterwards.
	/// </summary>
	private static void Touch(TouchPhase phase, float x, float y)
	{
		Touch touch = new Touch();
		touch.phase = phase;
		touch.position.x = x * Screen.width;
		touch.position.y = y * Screen.height;
		Input.touches = new[] { touch };
		Engine.Frame(0.0f);
	}

	// Runs the frame the input belongs to and one more, so that a scene just loaded has started.
	private static string Settle()
	{
		Engine.Frame(0.0f);
		Engine.Frame(0.0f);
		// Draining the log makes each command print only what its own frames logged.
		List<string> lines = Engine.Log.Select(l => "* " + l).ToList();
		Engine.Log.Clear();
		lines.Add("[" + Application.loadedLevelName + "] volume " + AudioListener.volume + ", time scale " + Time.timeScale + (AudioListener.pause ? ", audio paused" : ""));
		List<string> buttons = new List<string>();
		foreach (GameObject g in Engine.Scene.Where(g => g.activeSelf))
		{
			ToggleButton toggle = g.GetComponent<ToggleButton>();
			GUIText label = g.GetComponent<GUIText>();
			ScrollContainer carousel = g.GetComponent<ScrollContainer>();
			if (toggle != null)
			{
				// The first active state child; -1, printed as "-", until the script calls Toggle.
				int state = Array.FindIndex(toggle.m_states, s => s.activeSelf);
				lines.Add(g.name + ": " + (state < 0 ? "-" : s_states[state]) + (toggle.enabled ? "" : ", disabled"));
			}
			else if (g.GetComponent<Button>() != null)
			{
				// An object with a ToggleButton also has a Button, but it is reported above as a
				// toggle.
				buttons.Add(g.name);
			}
			if (label != null)
			{
				lines.Add(g.name + ": " + label.text);
			}
			if (carousel != null)
			{
				// Carousel names each item after its enum value.
				lines.Add(g.name + ": " + carousel.m_objects[carousel.SelectedIndex].gameObject.name);
			}
		}
		lines.Add("buttons: " + string.Join(" ", buttons));
		return string.Join(Environment.NewLine, lines);
	}

	private static void Build(string level)
	{
		// Runs inside Engine.Frame after every object not kept by DontDestroyOnLoad is gone; a
		// level with no case here, such as Game, starts empty.
		switch (level)
		{
			case "Menu Home":
				Wire(Script<MenuMain>("menu"));
				// Built anew on every visit to Menu Home; MusicBackground.Awake destroys the new
				// copy when an older one survives.
				Script<MusicBackground>("music");
				break;
			case "Menu Modes":
				Wire(Script<MenuModes>("menu"));
				break;
			case "Menu Teams":
				MenuTeams teams = Wire(Script<MenuTeams>("menu"));
				// The team starts on the first value and the opponent on the second, so the two
				// defaults differ.
				teams.m_team = Carousel<TeamDisplay>("team", typeof(TeamIds), 0);
				teams.m_oponent = Carousel<TeamDisplay>("oponent", typeof(TeamIds), 1);
				teams.m_teamsInvalid = Prefab<PromptTeamsInvalid>("teams invalid", "Both teams must be owned");
				Set(teams, "m_rateUIPRFB", Prefab<Prompt>("rate", "Rate this game").gameObject);
				break;
			case "Menu Store":
				MenuStore store = Wire(Script<MenuStore>("menu"));
				store.m_teams = Carousel<TeamScroll>("teams", typeof(TeamIds), 0);
				store.m_powerups = Carousel<PowerupScroll>("powerups", typeof(PowerupIds), 0);
				Set(store.m_powerups, "m_name", Script<GUIText>("powerup name"));
				// This needs Wire to have run first, because m_powerupBuy is the button that Wire
				// made for MenuStore.
				Set(store.m_powerups, "m_buy", store.m_powerupBuy);
				store.m_promptBuy = Prefab<PromptBuy>("bought", "");
				store.m_promptBuyFail = Prefab<PromptBuy>("buy failed", "The purchase failed");
				break;
		}
	}

	private static T Overlay<T>(string name, string field, object value) where T : MonoBehaviour, new()
	{
		// Loading Game and running a frame first clears the menu objects; an overlay made before
		// that load would be destroyed by it.
		if (Application.loadedLevelName != "Game")
		{
			Application.LoadLevel("Game");
			Engine.Frame(0.0f);
		}
		T overlay = Wire(Script<T>(name));
		if (field != null)
		{
			Set(overlay, field, value);
		}
		return overlay;
	}

	private static T Script<T>(string name) where T : Component, new()
	{
		// AddComponent calls Awake before any field is wired; Start waits for a later frame, when
		// the fields are set.
		return new GameObject(name).AddComponent<T>();
	}

	// Each Button, ToggleButton and GUIText field gets a child object named after the field.
	private static T Wire<T>(T menu) where T : Component
	{
		foreach (FieldInfo f in typeof(T).GetFields())
		{
			string name = f.Name.Substring(2);
			Component part = f.FieldType == typeof(GUIText) ? Script<GUIText>(name) : null;
			if (f.FieldType == typeof(Button) || f.FieldType == typeof(ToggleButton))
			{
				// The Button comes first because ToggleButton.Awake looks it up on its own object.
				part = Script<Button>(name);
			}
			if (part == null)
			{
				continue;
			}
			part.transform.parent = menu.transform;
			if (f.FieldType == typeof(ToggleButton))
			{
				ToggleButton toggle = part.gameObject.AddComponent<ToggleButton>();
				// Three children, such as "x ON", all inactive until the script calls Toggle.
				toggle.m_states = s_states.Select(s => new GameObject(name + " " + s)).ToArray();
				foreach (GameObject state in toggle.m_states)
				{
					state.SetActive(false);
					state.transform.parent = part.transform;
				}
				part = toggle;
			}
			f.SetValue(menu, part);
		}
		return menu;
	}

	// A carousel over every value of ids, in a band of the screen of its own; the store's have a
	// next button.
	private static T Carousel<T>(string name, Type ids, int first) where T : ScrollContainer, new()
	{
		T carousel = Script<T>(name);
		Array values = Enum.GetValues(ids);
		// A strip 0.3 high centred on Band: 0.55 to 0.85 for the team carousels, 0.15 to 0.45 for
		// the others.
		carousel.m_touchArea = new Rect(0.0f, Band(name) - 0.15f, 1.0f, 0.3f);
		carousel.m_minimunDrag = 0.2f;
		carousel.m_objects = new Transform[values.Length];
		for (int i = 0; i < values.Length; ++i)
		{
			carousel.m_objects[i] = Script<GUITexture>(values.GetValue(i).ToString()).transform;
			// The items sit 2 units apart on x, one for each enum value in declaration order.
			carousel.m_objects[i].localPosition = new Vector3(2.0f * i, 0.0f, 0.0f);
		}
		carousel.m_default = carousel.m_objects[first];
		if (typeof(T) == typeof(TeamDisplay))
		{
			// One GUITeam for each value, at the same index as its item, as TeamDisplay requires.
			Set(carousel, "m_teams", values.Cast<TeamIds>().Select((id, i) => new GUITeam(id, carousel.m_objects[i].GetComponent<GUITexture>(), id.ToString())).ToArray());
		}
		else
		{
			carousel.m_next = Script<Button>(name + ".next");
			// The field name is m_ plus the carousel name, so m_teams or m_powerups, filled with
			// the enum's values.
			Set(carousel, "m_" + name, values);
		}
		return carousel;
	}

	private static float Band(string carousel)
	{
		// Only the team carousels go high; oponent and powerups go low, so a menu's two carousels
		// never share a band.
		return carousel == "team" || carousel == "teams" ? 0.7f : 0.3f;
	}

	// A prompt prefab: out of the scene, with its text on a GUIText beside the prompt.
	private static T Prefab<T>(string name, string text) where T : MonoBehaviour, new()
	{
		GUIText label = Script<GUIText>(name);
		label.text = text;
		// Kept out of the scene, it is never started by the frame loop and is not destroyed by a
		// level load.
		Engine.Prefab(label.gameObject);
		T prompt = label.gameObject.AddComponent<T>();
		if (prompt is PromptBuy)
		{
			Set(prompt, "m_product", label);
		}
		return prompt;
	}

	private static void Set(object target, string field, object value)
	{
		// Walks up the base types so that non-public fields declared on a base class are found
		// too; the field must exist somewhere in that chain.
		for (Type t = target.GetType(); ; t = t.BaseType)
		{
			FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			if (f != null)
			{
				f.SetValue(target, value);
				return;
			}
		}
	}
}
