/*
 * Shows the most recent lines passed to Message in a text field inside a draggable GUI.Window in
 * the bottom-left corner. The static Instance is set in OnEnable, so Message can be called before
 * Start runs _Init.
 */
using System.Text;
using UnityEngine;
using Arch;

public class WinDebug : WinBase
{
    private static WinDebug ms_Instance = null;
    public static WinDebug Instance { get { return ms_Instance; } }

    const float frame_width = 300.0f;
    const float frame_height = 270.0f;
    private Rect mRectFrame;
    private Rect mRectText;

    private StringBuilder mStrBuilder = new StringBuilder();

    /* ............................................................................... */
    public void Message(string msg)
    {
        // Keeps at most 16 lines. The loop counts newlines plus one, so 16 stored lines give cnt
        // 17, and the oldest line, up to its first newline, is dropped before the new one is
        // appended. An empty buffer gives cnt 1.
        string str = mStrBuilder.ToString();

        int find = 0, cnt = 0;
        do
        {
            find = str.IndexOf('\n', find) + 1;
            ++cnt;
        } while (find > 0);

        if (cnt > 16)
        {
            mStrBuilder.Remove(0, str.IndexOf('\n', 0) + 1);
        }

        mStrBuilder.AppendLine(msg);
    }

    /* ............................................................................... */
    public override void OnShowing() { }
    public override void OnShow() { }
    public override void OnHide() { }
    public override void OnHiding() { }

    public override void Callback(int id)
    {
        // The returned text is not stored, so the buffer changes only through Message.
        GUI.TextField(mRectText, mStrBuilder.ToString());

        // allow to move the window with e.g. mouse or touch
        GUI.DragWindow();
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
		mRectFrame = new Rect(0, Screen.height - frame_height, frame_width, frame_height);
		mRectText = new Rect(5, 30, 290, 230);
        _Init(mRectFrame, true);
	}

    private void Update()
    {
    }
}
