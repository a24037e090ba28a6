/*
 * Draws a box holding Kongregate.username, centred horizontally with its vertical centre at 56% of
 * the screen height. It registers as a full-screen control panel, so the box rect is in effect in
 * screen coordinates, and Update re-centres it while the panel is shown.
 */
using UnityEngine;
using Arch;

public class WinRankInput : WinBase
{
    private static WinRankInput ms_Instance = null;
    public static WinRankInput Instance { get { return ms_Instance; } }

    const float frame_width = 280.0f;
    const float frame_height = 25.0f;
    
    private Rect mRectFrame;
    private Rect mRectText;

    public string InputName { get { return Kongregate.username; } }

    /* ............................................................................... */
    public override void OnShowing() { }
    public override void OnShow() { }
    public override void OnHide() { }
    public override void OnHiding() { }

    public override void Callback(int id)
    {
        GUI.Box(mRectFrame, Kongregate.username);
    }

    /* ............................................................................... */
    private void OnEnable()
    {
        ms_Instance = this;
    }
    private void OnDisable()
    {
    }

    /* ............................................................................... */
    private void Start()
    {
        // Example on an 800 by 600 screen: x = (800 - 280) / 2 = 260 and y = 0.56 * 600 - 12.5 =
        // 323.5.
        mRectFrame = new Rect(
            (Screen.width - frame_width) * 0.5f,
            0.56f * Screen.height - frame_height * 0.5f,
            frame_width,
            frame_height);

        mRectText = new Rect(
            .0f,
            .0f,
            frame_width,
            frame_height);

        _Init(false);
    }

    private void Update()
    {
        // Recomputes the position every frame so the box follows screen resizes.
        if (IsShow())
        {
            mRectFrame.x = (Screen.width - frame_width) * 0.5f;
			mRectFrame.y = 0.56f * Screen.height - frame_height * 0.5f;
        }
    }
}
