using UnityEngine;

/// <summary>
/// The Root scene, loaded once (additive) by the first Scene* controller: the IMGUI windows, Root
/// with its audio sources, Kongregate and GameCenter. All of them outlive later scene loads.
/// </summary>
static class RootScene
{
	public static void Build()
	{
		// WinDebug comes before Root: Root's log callback writes to WinDebug.Instance.
		var windows = Kit.Obj("WindowContainer");
		windows.AddComponent<WindowContainer>();
		Kit.Obj("WinDebug", windows.transform).AddComponent<WinDebug>();
		Kit.Obj("WinItemInfo", windows.transform).AddComponent<WinItemInfo>();
		Kit.Obj("WinRemainStat", windows.transform).AddComponent<WinRemainStat>();
		Kit.Obj("WinRankInput", windows.transform).AddComponent<WinRankInput>();

		// PrebDragBox stays unset: only drag-drop uses it, and no widget enables drag-drop.
		var go = Kit.Obj("Root");
		var root = go.AddComponent<Root>();
		root.snd = Kit.Obj("snd", go.transform).AddComponent<AudioSource>();
		root.bgm = Kit.Obj("bgm", go.transform).AddComponent<AudioSource>();

		Kit.Obj("Kongregate").AddComponent<Kongregate>();
		Kit.Obj("GameCenter").AddComponent<GameCenter>();
	}
}
