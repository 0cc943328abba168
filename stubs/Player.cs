// The player: the engine's part, in place of the Unity editor, and the program's start. There are
// no scene files: it makes each level's objects, attaches their scripts, wires their buttons, runs
// the frames and takes typed commands, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Player
{
	static readonly string[] levels = { "Splash", "MainMenu", "Screen1", "Screen2", "Screen3", "Screen4", "Screen5", "Screen6", "Screen7", "Store", "FinalScene" };
	static GameObject pressed;
	static Vector3 pointer;

	public static void Main()
	{
		PlayerPrefs.Load();
		Run("load 0");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
		PlayerPrefs.Save();
	}

	/// <summary>Runs one command, as typed on standard input.</summary>
	public static void Run(string line)
	{
		line = line.Trim();
		if (line == "" || line.StartsWith("#")) return;
		int space = line.IndexOf(' ');
		string command = space < 0 ? line : line.Substring(0, space);
		string name = space < 0 ? "" : line.Substring(space + 1).Trim();
		string[] words = name.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (command)
		{
			case "load":
				Load(int.Parse(name));
				Frame(null);
				break;
			case "tap":
				Frame(() => Tap(name));
				break;
			case "press":
				Frame(() => Press(name));
				break;
			case "move":
				Move(Number(words[0]), Number(words[1]), words.Length > 2 ? int.Parse(words[2]) : 10);
				break;
			case "release":
				Frame(Release);
				break;
			case "key":
				Frame(() => Input.keyDown = Enum.Parse<KeyCode>(name));
				break;
			case "wait":
				for (int i = Math.Max(1, (int)Math.Round(Number(name) * Engine.FramesPerSecond)); i > 0 && !Engine.quit; i--) Frame(null);
				break;
			case "show":
				Show(name);
				break;
			default:
				Console.WriteLine("Unknown command: " + line);
				break;
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>One frame; while the pointer is held, the pressed object gets OnMouseDrag.</summary>
	static void Frame(Action input)
	{
		int level = Engine.Frame(() =>
		{
			Input.mousePosition = Camera.main.WorldToScreenPoint(pointer);
			GameObject held = pressed;
			if (input != null) input();
			Input.mousePosition = Camera.main.WorldToScreenPoint(pointer);
			if (held && held == pressed) Engine.Send(held, "OnMouseDrag", null, false);
		});
		Input.mouseDown = Input.mouseUp = false;
		Input.keyDown = null;
		if (level >= 0) Load(level);
	}

	static void Load(int level)
	{
		pressed = null;
		Engine.Load(levels[level], () => Build(level));
		Console.WriteLine("level " + level + " " + levels[level] + " loaded");
	}

	static GameObject Named(string name)
	{
		GameObject o = Engine.Find(name);
		if (o == null) Console.WriteLine("No object named " + name);
		return o;
	}

	static void Tap(string name)
	{
		GameObject o = Named(name);
		tk2dButton button = o == null ? null : o.components.Find(c => c is tk2dButton) as tk2dButton;
		if (button != null && button.enabled && button.targetObject) button.targetObject.SendMessage(button.messageName);
	}

	static void Press(string name)
	{
		GameObject o = Named(name);
		if (o == null) return;
		pointer = o.transform.position;
		Input.mousePosition = Camera.main.WorldToScreenPoint(pointer);
		Input.mouseDown = true;
		pressed = o;
		// Unlike Unity, which sends OnMouseDown only to an object whose collider lies under the
		// pointer, this stub sends it to the named object whether or not it has a collider, and
		// without testing any hit.
		Engine.Send(o, "OnMouseDown", null, false);
	}

	static void Release()
	{
		Input.mouseUp = true;
		GameObject o = pressed;
		pressed = null;
		if (o) Engine.Send(o, "OnMouseUp", null, false);
	}

	/// <summary>The pointer steps in world units along a straight line, so an unchanged x stays exact.</summary>
	static void Move(float x, float y, int frames)
	{
		Vector3 start = pointer;
		for (int i = 1; i <= frames && !Engine.quit; i++)
		{
			float f = i / (float)frames;
			Frame(() => pointer = i == frames ? new Vector3(x, y, 0) : new Vector3(start.x + (x - start.x) * f, start.y + (y - start.y) * f, 0));
		}
	}

	static void Show(string name)
	{
		GameObject o = Named(name);
		if (o == null) return;
		List<string> parts = new List<string>();
		foreach (Component c in o.components)
		{
			if (c is Renderer r) parts.Add("renderer " + (r.enabled ? "on" : "off") + " order " + r.sortingOrder);
			else if (c is tk2dSprite s) parts.Add("sprite \"" + s.spriteName + "\" colour (" + Text(s.color.r) + ", " + Text(s.color.g) + ", " + Text(s.color.b) + ", " + Text(s.color.a) + ")");
			else if (c is tk2dButton b) parts.Add("button " + (b.enabled ? "on" : "off"));
			else if (c is tk2dSpriteAnimator a) parts.Add("animation " + (a.Playing ? "playing" : "stopped"));
			else if (c is ParticleSystem p) parts.Add("particles " + (p.isPlaying ? "playing" : "stopped"));
			else if (c is AudioSource sound) parts.Add("sound " + (sound.isPlaying ? "playing" : "stopped"));
			else if (c is MonoBehaviour) parts.Add(c.GetType().Name);
		}
		Vector3 at = o.transform.position, scale = o.transform.localScale;
		string scaled = scale.x == 1 && scale.y == 1 ? "" : " scale (" + Text(scale.x) + ", " + Text(scale.y) + ")";
		Console.WriteLine(name + " at (" + Text(at.x) + ", " + Text(at.y) + ")" + scaled + ": " + string.Join(", ", parts));
	}

	static string Text(float f) { return Math.Round(f, 3).ToString(CultureInfo.InvariantCulture); }

	static GameObject Place(string name, float x, float y, GameObject parent = null)
	{
		GameObject o = new GameObject(name);
		if (parent != null) o.transform.parent = parent.transform;
		o.transform.position = new Vector3(x, y, 0);
		return o;
	}

	/// <summary>Each entry is "object>message"; the message goes to target, or to the button itself
	/// where target is null.</summary>
	static void Buttons(GameObject target, params string[] entries)
	{
		foreach (string entry in entries)
		{
			string[] pair = entry.Split('>');
			GameObject o = Engine.Find(pair[0]) ?? new GameObject(pair[0]);
			tk2dButton button = o.AddComponent<tk2dButton>();
			button.targetObject = target ?? o;
			button.messageName = pair[1];
		}
	}

	static void Build(int level)
	{
		GameObject root = new GameObject(levels[level]);
		if (level >= 2 && level <= 8) Buttons(root, "nextBtn>nextBtnPressed", "backBtn>backBtnPressed");
		switch (level)
		{
			case 0:
				root.AddComponent<Splash>();
				break;
			case 1:
				root.AddComponent<MainMenu>();
				GameObject dialog = Place("RatingDialog", 0, 8);
				dialog.AddComponent<Rating>();
				foreach (string child in new[] { "Rate", "feedbackBtn", "laterBtn" }) Place(child, 0, 8, dialog);
				Buttons(root, "playBtn>playBtnPressed", "storeBtn>storeButtonPressed", "removeAdsBtn>removeAdsButtonPressed", "moreFun>moreGamesButtonPressed", "yesBtn>exitYesButtonPressed", "noBtn>exitNoButtonPressed");
				Buttons(dialog, "Rate>rateUs", "feedbackBtn>SendEmail", "laterBtn>destroyDialog");
				break;
			case 2:
				root.AddComponent<Screen1>();
				Place("Foam", 0, 0);
				Place("foamRemover", 3, -2).AddComponent<Drag>();
				Buttons(root, "ShampooBtn>shampooBtnPressed2");
				break;
			case 3:
				root.AddComponent<Screen2>();
				Place("leftHandScrub", -2, 0);
				Place("rightHandScrub", 2, 0);
				Place("scrubLeft", -3, -2);
				Place("scrubRight", 3, -2);
				Place("ScrubRemover", -6, -2);
				Buttons(root, "scrubBtn>scrubBtnPressed");
				break;
			case 4:
				root.AddComponent<Screen3>();
				foreach (string tool in new[] { "DustRemover", "shiner" })
				{
					GameObject btn = Place(tool + "Btn", 6, -2.4f);
					Place(tool + "BtnObject", 6, -2.4f, btn);
					GameObject toolObject = Place(tool + "Tool", 6, -2.4f, btn);
					Place(tool == "shiner" ? "shinerTrans" : "dustRemoverToolTrans", 6, -1.9f, toolObject);
				}
				GameObject.Find("DustRemoverTool").AddComponent<Drag>();
				for (int i = 1; i <= 5; i++)
				{
					foreach (string part in new[] { "LeftHandNailDust", "lefthandNail", "lefthandPolishedNail" }) Place(part + i, -6.6f + 2.2f * i, 2);
					foreach (string part in new[] { "RightHandNailDust", "righthandNail", "righthandPolishedNail" }) Place(part + i, -6.6f + 2.2f * i, 0);
				}
				break;
			case 5:
				root.AddComponent<Screen4>();
				for (int i = 1; i <= 17; i++)
				{
					bool thumb = i <= 12;
					GameObject o = new GameObject(thumb ? "NailPolishThumb_" + i : "Nail" + (i - 12));
					o.AddComponent<NailPolishColorSelection>();
					Buttons(null, o.name + (thumb ? ">colorSelected" : ">changeNailColor"));
				}
				Buttons(root, "nailPolishBtn>nailPolishBtnPressed", "closeBtn>closeBtnPressed");
				break;
			case 6:
				root.AddComponent<Screen5>();
				Buttons(root, "dryerBtn>dryerBtnPressed");
				break;
			case 7:
			case 8:
				if (level == 7) root.AddComponent<Screen6>();
				else root.AddComponent<Screen7>();
				GameObject box = Place("DialogBox", 0, 0, root);
				for (int i = 1; i <= 12; i++)
				{
					Place("Item" + i, 0, 0, box).AddComponent<ItemSelection>();
					Buttons(null, "Item" + i + ">itemSelected");
				}
				if (level == 7) Buttons(root, "patternBtn>patternBtnPressed", "edgeArtBtn>edgeArtBtnPressed", "closeBtn>closeBtnPressed");
				else Buttons(root, "stickerBtn>stickerBtnPressed", "diamontiesBtn>diamontyBtnPressed", "gloveBtn>gloveBtnPressed", "ringBtn>ringBtnPressed", "closeBtn>closeBtnPressed", "homeBtn>homeBtnPressed", "replayBtn>replayBtnPressed");
				break;
			case 9:
				root.AddComponent<StoreScene>();
				root.AddComponent<SSTouchScript>();
				Buttons(root, "buyGlovesAndRingsBtn>Buy_GlovesAndRings_ButtonClick", "buyNailColorsBtn>Buy_NailColors_ButtonClick", "buyStickersBtn>Buy_Stickers_ButtonClick", "buyTexturesAndEdgeArtsBtn>Buy_TexturesAndEdgeArts_ButtonClick", "buyRemoveAdsBtn>Buy_RemoveAds_ButtonClick", "buyAllBtn>Buy_All_ButtonClick", "backBtn>backButton");
				break;
			case 10:
				root.AddComponent<FinalScene>();
				root.AddComponent<FSCMainScript>();
				Place("plane", -6, 1);
				Buttons(root, "Btn_Home>homeBtnPressed", "Btn_replay>replayBtnPressed", "Btn_camera>CaptureButtonUp", "yesBtn>replayYes", "noBtn>replayNo");
				break;
		}
	}
}
