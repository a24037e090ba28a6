using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// The example host: does the engine's part. Registers a builder per scene, loads Intro, then
/// reads commands one a line (click NAME, drag NAME DX, wait SECONDS, screen, login ID|NAME|TOKEN,
/// quit) and runs frames.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		return Run(args, Console.In, Console.Out);
	}

	public static int Run(string[] args, TextReader input, TextWriter output)
	{
		string platform = "WindowsPlayer", data = null, user = null, seed = null;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			switch (args[i])
			{
				case "--platform": platform = args[i + 1]; break;
				case "--data": data = args[i + 1]; break;
				case "--kongregate-user": user = args[i + 1]; break;
				case "--seed": seed = args[i + 1]; break;
				default:
					output.WriteLine("unknown option: " + args[i]);
					return 2;
			}
		}

		Host.Reset();
		Host.Output = output;
		Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), platform);
		if (data != null)
			Application.dataPath = Path.GetFullPath(data).Replace('\\', '/').TrimEnd('/');
		// The app's sandbox has its Documents folder, where the iPhone save goes.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
			Directory.CreateDirectory(Root.GetDocPath());
		if (seed != null)
			UnityEngine.Random.seed = int.Parse(seed, CultureInfo.InvariantCulture);
		NativeStubs.Install();
		if (Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer)
			KongregatePage.Install(user);

		Host.RegisterScene("Intro", IntroScene.Build);
		Host.RegisterScene("Root", RootScene.Build);
		Host.RegisterScene("Title", TitleScene.Build);
		Host.RegisterScene("Shop", ShopScene.Build);
		Host.RegisterScene("Game", GameScene.Build);
		Host.LoadScene("Intro");

		string line;
		while ((line = input.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
				continue;
			string[] word = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			string arg = word.Length > 1 ? word[1].Trim() : string.Empty;
			if (word[0] == "quit")
				break;
			try
			{
				switch (word[0])
				{
					case "click": Click(arg); break;
					case "drag":
						int space = arg.LastIndexOf(' ');
						Drag(arg.Substring(0, space), float.Parse(arg.Substring(space + 1), CultureInfo.InvariantCulture));
						break;
					case "wait": Wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
					case "screen": Screen(output); break;
					case "login":
						KongregatePage.Login(arg);
						Host.Frame();
						break;
					default: output.WriteLine("unknown command: " + line); break;
				}
			}
			catch (Exception e)
			{
				output.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
				output.WriteLine(e.StackTrace);
			}
		}
		output.Flush();
		return 0;
	}

	static GUIBase Find(string name)
	{
		foreach (GUIBase widget in UnityEngine.Object.FindObjectsOfType<GUIBase>())
			if (widget.gameObject.name == name)
				return widget;
		throw new ArgumentException("no widget " + name);
	}

	static bool Touch { get { return Application.platform == RuntimePlatform.IPhonePlayer; } }

	// One input frame: the pointer at (x, y), pressed (Began / button down), moved, or released.
	static void Pointer(float x, float y, TouchPhase phase)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		if (Touch)
			Input.SetTouches(new UnityEngine.Touch(0, new Vector2(x, y), phase));
		else if (phase == TouchPhase.Began)
			Input.SetMouseButtonDown();
		else if (phase == TouchPhase.Ended)
			Input.SetMouseButtonUp();
		Host.Frame();
	}

	// Press over the widget's hit rectangle, release a frame later.
	static void Click(string name)
	{
		Rect rect = Find(name).FrameRect;
		float x = rect.x + rect.width * 0.5f, y = rect.y + rect.height * 0.5f;
		Pointer(x, y, TouchPhase.Began);
		Pointer(x, y, TouchPhase.Ended);
		Host.Frame();
	}

	// Press over the widget, move dx pixels over ten frames, release.
	static void Drag(string name, float dx)
	{
		Rect rect = Find(name).FrameRect;
		float x = rect.x + rect.width * 0.5f, y = rect.y + rect.height * 0.5f;
		Pointer(x, y, TouchPhase.Began);
		for (int i = 1; i <= 10; i++)
			Pointer(x + dx * i / 10, y, TouchPhase.Moved);
		Pointer(x + dx, y, TouchPhase.Ended);
		Host.Frame();
	}

	static void Wait(float seconds)
	{
		int frames = (int)Math.Round(seconds / Host.DeltaTime);
		for (int i = 0; i < frames; i++)
			Host.Frame();
	}

	// What a player sees: the scene, each shown widget with the marks, numbers and bars it shows,
	// then GUIText and IMGUI text.
	static void Screen(TextWriter output)
	{
		output.WriteLine("screen: " + Host.Scene);
		foreach (GUIBase widget in UnityEngine.Object.FindObjectsOfType<GUIBase>())
		{
			if (widget.State == GUI_STATE.HIDE)
				continue;
			var line = new StringBuilder("  " + widget.gameObject.name);
			if (widget.State != GUI_STATE.SHOW)
				line.Append(" (" + widget.State.ToString().ToLowerInvariant() + ")");
			var marks = new List<string>();
			var digits = new HashSet<Transform>();
			Describe(widget.transform, widget.transform, line, marks, digits);
			if (marks.Count > 0)
				line.Append(" [" + string.Join(" ", marks) + "]");
			output.WriteLine(line);
		}
		foreach (GUIText text in UnityEngine.Object.FindObjectsOfType<GUIText>())
			if (!string.IsNullOrEmpty(text.text))
				output.WriteLine("  text: " + text.text);
		if (Root.Instance != null)
			output.WriteLine(string.Format(CultureInfo.InvariantCulture, "  audio: music {0} sound {1}", Root.Instance.bgm.volume, Root.Instance.snd.volume));
		var drawn = GUI.Drawn.FindAll(s => !string.IsNullOrEmpty(s));
		if (drawn.Count > 0)
			output.WriteLine("  gui: " + string.Join(" | ", drawn).Replace("\n", " / ").TrimEnd());
	}

	// Numbers and bars go on the line (labelled by their object unless on the widget itself);
	// other shown quads below the widget are listed as marks.
	static void Describe(Transform t, Transform widget, StringBuilder line, List<string> marks, HashSet<Transform> digits)
	{
		string label = t == widget ? " " : " " + t.gameObject.name + "=";
		ObjectNumber number = t.GetComponent<ObjectNumber>();
		if (number != null && number.Numbers != null)
		{
			var text = new StringBuilder();
			foreach (Transform digit in number.Numbers)
			{
				if (digit == null)
					continue;
				digits.Add(digit);
				if (digit.gameObject.active && digit.renderer.enabled)
					text.Append(Glyph(digit.renderer.material.mainTexture));
			}
			if (text.Length > 0)
				line.Append(label + text);
		}
		ObjectProgress progress = t.GetComponent<ObjectProgress>();
		if (progress != null && progress.progress != null)
		{
			digits.Add(progress.progress);
			float value = progress.progress.renderer.material.mainTextureScale.x;
			line.Append((t == widget ? " bar=" : label) + (int)Math.Round(value * 100) + "%");
		}
		if (t != widget && !digits.Contains(t) && t.renderer != null && t.renderer.enabled)
			marks.Add(t.gameObject.name);
		for (int i = 0; i < t.childCount; i++)
		{
			Transform child = t.GetChild(i);
			if (child.gameObject.active)
				Describe(child, widget, line, marks, digits);
		}
	}

	// A digit texture is named after its glyph: number_b_7 draws "7".
	static string Glyph(Texture texture)
	{
		if (texture == null)
			return "?";
		return texture.name.Substring(texture.name.LastIndexOf('_') + 1);
	}
}
