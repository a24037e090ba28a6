using UnityEngine;

/// <summary>
/// Small helpers the scene builders share. GUI space: every widget's Install passes camera
/// half-height 16 on a 320-pixel-high screen, so one local unit is 10 pixels and a 0.1-unit quad
/// scaled by N is N pixels. The GUI helpers take pixels (x, y offsets from the screen centre).
/// </summary>
static partial class Kit
{
	public const float PX = 0.1f;

	public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	// A child quad with a renderer, w x h in its parent's local units.
	public static MeshRenderer Quad(string name, Transform parent, float x = 0, float y = 0, float w = 1, float h = 1)
	{
		var go = Obj(name, parent, x, y, 0);
		go.transform.localScale = new Vector3(w, h, 1);
		return go.AddComponent<MeshRenderer>();
	}

	// A GUI widget: component T on a quad at pixel offset (x, y) from the screen centre, w x h pixels.
	public static T Widget<T>(string name, float x, float y, float w, float h, Transform parent = null) where T : GUIBase
	{
		var go = Obj(name, parent, x * PX, y * PX, 0);
		go.transform.localScale = new Vector3(w, h, 1);
		go.AddComponent<MeshRenderer>();
		return go.AddComponent<T>();
	}

	// An ObjectNumber on go with `slots` digit quads as children (digits use every second slot).
	public static ObjectNumber Number(GameObject go, int slots)
	{
		var number = go.AddComponent<ObjectNumber>();
		number.Numbers = new Transform[slots];
		for (int i = 0; i < slots; i++)
			number.Numbers[i] = Quad("digit" + i, go.transform, (i - (slots - 1) * 0.5f) * PX).transform;
		return number;
	}

	// An ObjectNumber on a new child object, for numbers that are not on a widget itself.
	public static ObjectNumber Number(string name, Transform parent, int slots, float x = 0, float y = 0)
	{
		return Number(Obj(name, parent, x, y, 0), slots);
	}

	// An ObjectProgress on go whose bar is a child quad (bar width and height in local units).
	public static ObjectProgress Progress(GameObject go, float width = 10, float height = 1)
	{
		var progress = go.AddComponent<ObjectProgress>();
		progress.progress = Quad("bar", go.transform, 0, 0, width, height).transform;
		return progress;
	}

	// An Animation on go with named clips: Anim(go, "default", 1f, "hit", 0.8f).
	public static Animation Anim(GameObject go, params object[] clips)
	{
		var anim = go.AddComponent<Animation>();
		for (int i = 0; i + 1 < clips.Length; i += 2)
			anim.AddClip((string)clips[i], System.Convert.ToSingle(clips[i + 1]));
		return anim;
	}
}
