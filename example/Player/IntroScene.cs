/// <summary>
/// The Intro scene, the first one: its controller loads Root and fades the logo in; the logo's
/// OnHide loads Title.
/// </summary>
static class IntroScene
{
	public static void Build()
	{
		Kit.Obj("SceneIntro").AddComponent<SceneIntro>();
		Kit.Widget<GUI_Intro_Logo>("GUI_Intro_Logo", 0, 0, 256, 128);
	}
}
