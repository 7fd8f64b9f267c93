// Runs the program's commands: click NAME, touch X Y, key Escape, wait SECONDS, show, quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Shell
{
	/// <summary>
	/// Ended is set by quit, or after any command once the scripts have asked to quit. Program
	/// stops reading input when it is set.
	/// </summary>
	public static bool Ended;

	public static void Start()
	{
		// Resets the engine and registers every scene maker and prefab before the first LoadLevel.
		// A single Step then runs the Menu scene's first frame.
		Engine.Reset();
		Ended = false;
		Engine.RegisterScene("Menu", MenuScene.Make);
		Engine.RegisterScene("Loading", LoadingScene.Make);
		Engine.RegisterScene("Game", GameScene.Make);
		GameScene.RegisterPrefabs();
		// The platform is set to Android before any scene loads.
		Application.platform = RuntimePlatform.Android;
		Application.LoadLevel("Menu");
		Engine.Step();
	}

	public static string Run(string line)
	{
		// Splits on spaces and drops empty entries. A blank line returns an empty string without
		// stepping a frame.
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string output = "";
		if(words.Length == 0)
			return output;
		switch(words[0])
		{
		case "click":
			// A click with no name searches for the empty name, finds nothing, and reports "no
			// button on screen".
			EZControlBase control = Find(words.Length > 1 ? words[1] : "");
			if(control == null)
				output = "no " + (words.Length > 1 ? words[1] : "button") + " on screen";
			else if(!control.Press())
				output = control.name + " is disabled";
			Engine.Step();
			break;
		case "touch":
			// Both coordinates must be present and parse with the invariant culture, or the
			// command throws. The touch is applied on the single frame stepped after it.
			Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0);
			Input.touchDown = true;
			Engine.Step();
			break;
		case "key":
			// The key name must match a KeyCode member name, for example key Escape.
			Input.keyDown = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
			Engine.Step();
			break;
		case "wait":
			// wait runs the engine for the given number of seconds instead of a single frame.
			Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			break;
		case "show":
			output = Show();
			break;
		case "quit":
			Ended = true;
			break;
		default:
			output = "commands: click NAME, touch X Y, key Escape, wait SECONDS, show, quit";
			break;
		}
		// This check runs after every command, show included, so a quit request from the scripts
		// ends the shell.
		if(Engine.QuitRequested)
			Ended = true;
		return output;
	}

	// What the player sees: objects that are active and not inside a dismissed panel.
	private static IEnumerable<GameObject> Shown(GameObject go)
	{
		// Walks the tree depth-first with parents before children. An inactive object or a
		// dismissed panel hides its whole subtree.
		UIPanel panel = go.GetComponent<UIPanel>();
		if(!go.active || panel != null && panel.IsDismissed)
			yield break;
		yield return go;
		for(int i = 0; i < go.transform.childCount; i++)
		{
			foreach(GameObject child in Shown(go.transform.GetChild(i).gameObject))
				yield return child;
		}
	}

	private static IEnumerable<GameObject> Screen()
	{
		// Roots is copied with ToArray, so changes to it while this lazy walk is still running do
		// not alter the list of roots being walked.
		foreach(GameObject root in Engine.Roots.ToArray())
		{
			foreach(GameObject go in Shown(root))
				yield return go;
		}
	}

	private static EZControlBase Find(string name)
	{
		// Returns the first shown object with exactly this name that has an EZControlBase. Hidden
		// objects with the same name are skipped.
		foreach(GameObject go in Screen())
		{
			EZControlBase control = go.GetComponent<EZControlBase>();
			if(control != null && go.name == name)
				return control;
		}
		return null;
	}

	private static string Show()
	{
		StringBuilder s = new StringBuilder("scene " + Application.loadedLevelName + "\n");
		foreach(GameObject go in Screen())
		{
			if(go.GetComponent<UIPanel>() != null)
				s.Append("== " + go.name + "\n");
			// The text is printed with \b characters removed and each continuation line indented
			// by four spaces.
			if(go.GetComponent<SpriteText>() != null && go.GetComponent<SpriteText>().Text.Length > 0)
				s.Append("  " + go.name + ": " + go.GetComponent<SpriteText>().Text.Replace("\b", "").Replace("\n", "\n    ") + "\n");
			// Toggles are checked before radio buttons and plain buttons, so a control prints in
			// only one of these three forms.
			if(go.GetComponent<UIStateToggleBtn>() != null)
				s.Append("  <" + go.name + " state " + go.GetComponent<UIStateToggleBtn>().StateNum + (go.GetComponent<Star>() != null ? " stars " + go.GetComponent<Star>().StarNum : "") + ">\n");
			else if(go.GetComponent<UIRadioBtn>() != null)
				s.Append("  <" + go.name + (go.GetComponent<UIRadioBtn>().Value ? " on" : "") + ">\n");
			else if(go.GetComponent<UIButton>() != null)
				s.Append("  [" + go.name + "]\n");
			if(go.GetComponent<UIProgressBar>() != null)
				s.Append("  " + go.name + " " + go.GetComponent<UIProgressBar>().Value.ToString("0.000", CultureInfo.InvariantCulture) + "\n");
			// An object named Have is assumed to have a SimpleSprite.
			if(go.name == "Have" && go.GetComponent<SimpleSprite>().Color.a > 0)
				s.Append("  (owned)\n");
			if(go.GetComponent<Arrow>() != null)
				s.Append("  arrow at " + go.transform.position + " " + go.GetComponent<Arrow>().Dir + "\n");
			if(go.GetComponent<Monster>() != null)
				s.Append("  monster " + go.name + " at " + go.transform.position + " HP " + go.GetComponent<Monster>().HP + "\n");
			if(go.name == "Sight")
				s.Append("  sight at " + go.transform.position + "\n");
		}
		return s.ToString().TrimEnd();
	}
}
