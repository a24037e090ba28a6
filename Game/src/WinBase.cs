/*
 * Animates Unity IMGUI panels in and out: instantly, by sliding from or to a screen edge or
 * corner, or by fading alpha. Each panel has a resting rect, mInitRect, and offsets mDeltaX and
 * mDeltaY; _Tick moves the offsets each frame and rebuilds the drawn rect, mCurRect, from them. A
 * subclass calls _Init to set its rect and join a static list, and implements Callback to draw its
 * contents. The static Tick_Update advances every listed panel and tracks mouse-over, while
 * Tick_OnGUI draws each one between _OnGUI_Begin and _OnGUI_End.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public enum WINDOW_STATE
{
    HIDE = 0,

    SHOW,

    SHOW_FROM_LEFT,
    SHOW_FROM_RIGHT,
    SHOW_FROM_TOP,
    SHOW_FROM_BOTTOM,
    SHOW_FROM_CORNER,

    FADE_IN,
    FADE_OUT,

    HIDE_LEFT,
    HIDE_RIGHT,
    HIDE_TOP,
    HIDE_BOTTOM,
    HIDE_CORNER,
}

/// <summary>
/// Base for IMGUI panels. Every instance that calls _Init joins one static list, which Tick_Update
/// and Tick_OnGUI walk each frame; a destroyed panel leaves it.
/// </summary>
public abstract class WinBase : MonoBehaviour
{
    /// <summary>
    /// Each instance's field initializer takes the next value, giving every panel a distinct
    /// GUI.Window id.
    /// </summary>
    private static int msAutoID = 0;
    /// <summary>
    /// Shared by all panels; _Init adds without duplicates and OnDestroy removes. It must not
    /// change while a static tick walks it, since foreach over a List throws on modification.
    /// </summary>
    private static List<WinBase> msWinList = new List<WinBase>();
    /// <summary>
    /// Reset on every Tick_Update; true when the mouse is over a shown panel that does not ignore
    /// mouse-over.
    /// </summary>
    private static bool msIsMouseOver = false;
    public static bool IsMouseOver { get { return msIsMouseOver; } }

    private int mWinID = msAutoID++;
    private bool mIsWindow;
    public GUISkin Skin;
    private GUISkin mOldSkin;
    private bool mIgnoreMouseOver = false;

    private string TitleText = string.Empty;
    private WINDOW_STATE mState = WINDOW_STATE.HIDE;

    private int mDepth = 3;
    private int mOldDepth;

    /// <summary>
    /// mAlpha becomes the alpha of GUI.color; mDivFadeTime is the fade rate in alpha per second, so
    /// 2 gives a half-second fade.
    /// </summary>
    private float mAlpha = 0;
    private float mDivFadeTime = 2;

    /// <summary>
    /// mCurRect is rebuilt each _Tick as mInitRect shifted by the offsets, and it is the rect that
    /// gets drawn and hit-tested.
    /// </summary>
    private Rect mInitRect = new Rect();
    private Rect mCurRect = new Rect();
    private Color mCurColor = new Color(1, 1, 1, 1);
    private Color mOldColor = new Color();

    /// <summary>
    /// Zero at rest; a show animation starts them off-screen and drives them to zero, a hide
    /// animation does the reverse.
    /// </summary>
    private float mDeltaX = 0;
    private float mDeltaY = 0;

    /// <summary>
    /// OnShowing and OnHiding fire as a transition starts, OnShow and OnHide when _Tick ends it;
    /// Show and Hide fire both members of a pair at once, and FadeOut fires no OnHiding.
    /// </summary>
    public abstract void OnShowing();
    public abstract void OnShow();

    public abstract void OnHiding();
    public abstract void OnHide();

    /// <summary>
    /// Receives the GUI.Window id for windows, or -1 when drawn as a plain control.
    /// </summary>
    public abstract void Callback(int id);

    /// <summary>
    /// BeginGroup clips to mCurRect and makes Callback's coordinates relative to its corner, so the
    /// contents move with a slide.
    /// </summary>
    protected void _OnGUI_Control()
    {
        if (IsShow())
        {
            GUI.BeginGroup(mCurRect);
            Callback(-1);
            GUI.EndGroup();
        }
    }
    protected void _OnGUI_Window()
    {
        _OnGUI_Window(null, null);
    }
    protected void _OnGUI_Window(Texture texture)
    {
        _OnGUI_Window(texture, null);
    }
    protected void _OnGUI_Window(GUIStyle pStyle)
    {
        _OnGUI_Window(null, pStyle);
    }
    /// <summary>
    /// GUI.Window returns the rect after any drag. In SHOW it is also stored in mInitRect, so a
    /// drag moves the resting position; during an animation only mCurRect takes it, and the next
    /// _Tick rebuilds it from mInitRect. A texture, when given, replaces the title text.
    /// </summary>
    protected void _OnGUI_Window(Texture texture, GUIStyle pStyle)
    {
        if (IsShow())
        {
            if (mState == WINDOW_STATE.SHOW)
            {
                if (pStyle != null && texture != null)
                    mCurRect = mInitRect = GUI.Window(mWinID, mCurRect, Callback, texture, pStyle);
                else if (pStyle != null)
                    mCurRect = mInitRect = GUI.Window(mWinID, mCurRect, Callback, TitleText, pStyle);
                else if (texture != null)
                    mCurRect = mInitRect = GUI.Window(mWinID, mCurRect, Callback, texture);
                else
                    mCurRect = mInitRect = GUI.Window(mWinID, mCurRect, Callback, TitleText);
            }
            else
            {
                if (pStyle != null && texture != null)
                    mCurRect = GUI.Window(mWinID, mCurRect, Callback, texture, pStyle);
                else if (pStyle != null)
                    mCurRect = GUI.Window(mWinID, mCurRect, Callback, string.Empty, pStyle);
                else if (texture != null)
                    mCurRect = GUI.Window(mWinID, mCurRect, Callback, texture);
                else
                    mCurRect = GUI.Window(mWinID, mCurRect, Callback, string.Empty);
            }
        }
    }

    protected void _OnGUI_Begin()
    {
        // Saves the global GUI color, skin and depth before replacing them, so _OnGUI_End can
        // restore them and the settings do not leak into the next panel; the two calls must stay
        // paired.
        mOldColor = GUI.color;
        mOldSkin = GUI.skin;
        GUI.skin = Skin;
        mCurColor.a = mAlpha;
        GUI.color = mCurColor;
        mOldDepth = GUI.depth;
        GUI.depth = mDepth;
    }
    protected void _OnGUI_End()
    {
        GUI.color = mOldColor;
        GUI.skin = mOldSkin;
        GUI.depth = mOldDepth;
    }

    /// <summary>
    /// Horizontal slides move Screen.width * 2 pixels per second, which is about 26.7 pixels per
    /// frame on an 800-pixel screen at 60 frames per second. Reaching the goal snaps the offsets,
    /// sets SHOW or HIDE and fires OnShow or OnHide once, since the state then leaves the animated
    /// case.
    /// </summary>
    protected void _Tick()
    {
        switch (mState)
        {
            case WINDOW_STATE.SHOW_FROM_LEFT:
                {
                    // Comparing against zero rather than testing for equality ends the slide even
                    // when the last step overshoots; the offset is then clamped.
                    mDeltaX += Screen.width * Time.deltaTime * 2;
                    if (mDeltaX >= 0)
                    {
                        mDeltaX = 0;
                        mState = WINDOW_STATE.SHOW;
                        OnShow();
                    }
                }
                break;

            case WINDOW_STATE.SHOW_FROM_RIGHT:
                {
                    mDeltaX -= Screen.width * Time.deltaTime * 2;
                    if (mDeltaX <= 0)
                    {
                        mDeltaX = 0;
                        mState = WINDOW_STATE.SHOW;
                        OnShow();
                    }
                }
                break;

            case WINDOW_STATE.SHOW_FROM_TOP:
                {
                    mDeltaY += Screen.width * Time.deltaTime * 2;
                    if (mDeltaY >= 0)
                    {
                        mDeltaY = 0;
                        mState = WINDOW_STATE.SHOW;
                        OnShow();
                    }
                }
                break;

            case WINDOW_STATE.SHOW_FROM_BOTTOM:
                {
                    mDeltaY -= Screen.width * Time.deltaTime * 2;
                    if (mDeltaY <= 0)
                    {
                        mDeltaY = 0;
                        mState = WINDOW_STATE.SHOW;
                        OnShow();
                    }
                }
                break;

            case WINDOW_STATE.SHOW_FROM_CORNER:
                {
                    // Each axis is clamped on its own, and the state changes once both have
                    // arrived; Show_FromCorner starts them equally far out and they take equal
                    // steps, so they arrive together.
                    mDeltaX += Screen.width * Time.deltaTime * 2;
                    mDeltaY -= Screen.width * Time.deltaTime * 2;

                    if (mDeltaY <= 0)
                        mDeltaY = 0;
                    if (mDeltaX >= 0)
                        mDeltaX = 0;

                    if (mDeltaY <= 0 && mDeltaX >= 0)
                    {
                        mState = WINDOW_STATE.SHOW;
                        OnShow();
                    }
                }
                break;

            case WINDOW_STATE.FADE_IN:
                {
                    // Math.Min clamps to exactly 1 so the equality test works. At 60 frames per
                    // second alpha gains about 0.033 a frame and reaches 1 after 30 frames.
                    mAlpha = Math.Min(mAlpha + Time.deltaTime * mDivFadeTime, 1);
                    if (mAlpha == 1)
                    {
                        mDeltaX = mDeltaY = 0;
                        mState = WINDOW_STATE.SHOW;
                        OnShow();
                    }
                }
                break;

            case WINDOW_STATE.FADE_OUT:
                {
                    // FadeOut leaves the offsets alone, so the panel fades where it stands.
                    mAlpha = Math.Max(mAlpha - Time.deltaTime * mDivFadeTime, 0);
                    if (mAlpha == 0)
                    {
                        mDeltaX = mDeltaY = 0;
                        mState = WINDOW_STATE.HIDE;
                        OnHide();
                    }
                }
                break;

            case WINDOW_STATE.HIDE_LEFT:
                {
                    mDeltaX -= Screen.width * Time.deltaTime * 2;

                    // Ends when the right edge is at or left of x 0. Example: with x 100 and width
                    // 200 the slide ends once mDeltaX reaches -300.
                    if ((mDeltaX + mInitRect.x + mInitRect.width) <= 0)
                    {
                        // Zeroed offsets put mCurRect back on the resting rect, ready for the next
                        // show; the panel is not drawn in HIDE.
                        mDeltaX = mDeltaY = 0;
                        mState = WINDOW_STATE.HIDE;
                        
                        OnHide();
                    }
                }
                break;

            case WINDOW_STATE.HIDE_RIGHT:
                {
                    mDeltaX += Screen.width * Time.deltaTime * 2;
                    if ((mDeltaX + mInitRect.x) >= Screen.width)
                    {
                        mDeltaX = mDeltaY = 0;
                        mState = WINDOW_STATE.HIDE;
                        OnHide();
                    }
                }
                break;

            case WINDOW_STATE.HIDE_TOP:
                {
                    mDeltaY -= Screen.height * Time.deltaTime * 2;

                    if ((mDeltaY + mInitRect.y + mInitRect.height) <= 0)
                    {
                        mDeltaX = mDeltaY = 0;
                        mState = WINDOW_STATE.HIDE;
                        OnHide();
                    }
                }
                break;

            case WINDOW_STATE.HIDE_BOTTOM:
                {
                    mDeltaY += Screen.height * Time.deltaTime * 2;
                    if ((mDeltaY + mInitRect.y) >= Screen.height)
                    {
                        mDeltaX = mDeltaY = 0;
                        mState = WINDOW_STATE.HIDE;
                        OnHide();
                    }
                }
                break;

            case WINDOW_STATE.HIDE_CORNER:
                {
                    mDeltaX -= Screen.width * Time.deltaTime * 2;
                    mDeltaY += Screen.height * Time.deltaTime;
                    // Both conditions must hold: the right edge is left of the screen and the top
                    // edge is below it.
                    if ((mDeltaX + mInitRect.x + mInitRect.width) <= 0 && (mDeltaY + mInitRect.y) >= Screen.height)
                    {
                        mDeltaX = mDeltaY = 0;
                        mState = WINDOW_STATE.HIDE;

                        OnHide();
                    }
                }
                break;

            default:
                mCurRect = mInitRect;
                break;
        }

        // Runs in every state, so mCurRect's size always follows mInitRect and its position is
        // mInitRect's plus the offsets.
        mCurRect.x = mInitRect.x + mDeltaX;
        mCurRect.y = mInitRect.y + mDeltaY;
        mCurRect.width = mInitRect.width;
        mCurRect.height = mInitRect.height;
    }

    // ##############################################################################
    // ##############################################################################
    // ##############################################################################

    public int GetID()
    {
        return mWinID;
    }
    public WINDOW_STATE GetState()
    {
        return mState;
    }
    public int GetDepth()
    {
        return mDepth;
    }
    public void SetDepth(int depth)
    {
        mDepth = depth;
    }

    public bool IsIgnoreMouseOver()
    {
        return mIgnoreMouseOver;
    }
    public void IgnoreMouseOver(bool value)
    {
        mIgnoreMouseOver = value;
    }

    /// <summary>
    /// Current animated position, not the resting one.
    /// </summary>
    public float GetPosX()
    {
        return mCurRect.x;
    }
    public float GetPosY()
    {
        return mCurRect.y;
    }

    public Rect GetInitRect()
    {
        return mInitRect;
    }
    public Rect GetCurRect()
    {
        return mCurRect;
    }

    public float GetInitPosX()
    {
        return mInitRect.x;
    }
    public float GetInitPosY()
    {
        return mInitRect.y;
    }

    public float GetWidth()
    {
        return mInitRect.width;
    }
    public float GetHeight()
    {
        return mInitRect.height;
    }

    public string GetTitleText()
    {
        return TitleText;
    }
    public void SetTitleText(string title)
    {
        TitleText = title;
    }

    public void SetAlpha(float alpha)
    {
        mAlpha = alpha;
    }

    public void SetWidth(float value)
    {
        mInitRect.width = value;
    }
    public void SetHeight(float value)
    {
        mInitRect.height = value;
    }

    public void SetInitPos(float x, float y)
    {
        mInitRect.x = x;
        mInitRect.y = y;
        mCurRect.x = x;
        mCurRect.y = y;
    }
    /// <summary>
    /// Only mInitRect moves; mCurRect follows on the next _Tick. Example: a 200 by 100 panel
    /// centred at (400, 300) gets a top-left corner of (300, 250).
    /// </summary>
    public void SetCenterPos(float x, float y)
    {
        mInitRect.x = x - GetWidth() * 0.5f;
        mInitRect.y = y - GetHeight() * 0.5f;
    }

    /// <summary>
    /// True in every state but HIDE, so a panel animating out is still drawn and still counts for
    /// mouse-over.
    /// </summary>
    public bool IsShow()
    {
        if (mState != WINDOW_STATE.HIDE)
            return true;
        return false;
    }

    /// <summary>
    /// Restarts from alpha 0 in any state and fires OnShowing every time, even if the panel is
    /// already shown.
    /// </summary>
    public virtual void FadeIn()
    {
        mAlpha = 0;
        mState = WINDOW_STATE.FADE_IN;

        OnShowing();
    }
    public virtual void FadeOut()
    {
        if (mState == WINDOW_STATE.HIDE)
            return;
        mAlpha = 1;
        mState = WINDOW_STATE.FADE_OUT;
    }

    /// <summary>
    /// Always resets alpha and offsets, which cancels any animation; the hooks fire only when the
    /// state was not already SHOW.
    /// </summary>
    public void Show()
    {
        mAlpha = 1;
        mDeltaX = mDeltaY = 0;

        if (mState != WINDOW_STATE.SHOW)
        {
            mState = WINDOW_STATE.SHOW;

            OnShowing();
            OnShow();
        }
    }
    /// <summary>
    /// mDeltaX = -(x + width) puts the right edge at x 0, just off-screen; x 100 and width 200 give
    /// -300. OnShowing fires only from HIDE, so restarting a slide midway does not repeat it.
    /// </summary>
    public void Show_FromLeft()
    {
        mAlpha = 1;
        mDeltaX = -GetInitPosX() - GetWidth();
        mDeltaY = 0;
        if (mState == WINDOW_STATE.HIDE)
            OnShowing();
        mState = WINDOW_STATE.SHOW_FROM_LEFT;
    }
    public void Show_FromRight()
    {
        mAlpha = 1;
        mDeltaX = Screen.width - GetInitPosX();
        mDeltaY = 0;
        if (mState == WINDOW_STATE.HIDE)
            OnShowing();
        mState = WINDOW_STATE.SHOW_FROM_RIGHT;
    }
    public void Show_FromTop()
    {
        mAlpha = 1;
        mDeltaX = 0;
        mDeltaY = -GetInitPosY() - GetHeight();
        if (mState == WINDOW_STATE.HIDE)
            OnShowing();
        mState = WINDOW_STATE.SHOW_FROM_TOP;
    }
    public void Show_FromBottom()
    {
        mAlpha = 1;
        mDeltaX = 0;
        mDeltaY = Screen.height - GetInitPosY();
        if (mState == WINDOW_STATE.HIDE)
            OnShowing();
        mState = WINDOW_STATE.SHOW_FROM_BOTTOM;
    }
    public void Show_FromCorner()
    {
        // One distance serves both axes and is large enough to clear the left and bottom edges. On
        // a 600-high screen, x 100, width 200 and y 400 give max(300, 200) = 300, which starts the
        // rect at (-200, 700).
        float length = Mathf.Max(GetInitPosX() + GetWidth(), Screen.height - GetInitPosY());

        mAlpha = 1;
        mDeltaX = -length;
        mDeltaY = length;

        if (mState == WINDOW_STATE.HIDE)
            OnShowing();
        mState = WINDOW_STATE.SHOW_FROM_CORNER;
    }

    public void Hide()
    {
        if (mState == WINDOW_STATE.HIDE)
            return;
        mAlpha = 0;
        mDeltaX = mDeltaY = 0;
        if (mState != WINDOW_STATE.HIDE)
        {
            mState = WINDOW_STATE.HIDE;

            OnHiding();
            OnHide();
        }
    }
    /// <summary>
    /// Zeroed offsets make a panel that is still sliding in jump to its resting rect first.
    /// OnHiding fires now, and OnHide fires when _Tick finds the panel off-screen.
    /// </summary>
    public void Hide_Left()
    {
        if (mState == WINDOW_STATE.HIDE)
            return;
        mDeltaX = mDeltaY = 0;
        mState = WINDOW_STATE.HIDE_LEFT;
        OnHiding();
    }
    public void Hide_Right()
    {
        if (mState == WINDOW_STATE.HIDE)
            return;
        mDeltaX = mDeltaY = 0;
        mState = WINDOW_STATE.HIDE_RIGHT;
        OnHiding();
    }
    public void Hide_Top()
    {
        if (mState == WINDOW_STATE.HIDE)
            return;
        mDeltaX = mDeltaY = 0;
        mState = WINDOW_STATE.HIDE_TOP;
        OnHiding();
    }
    public void Hide_Bottom()
    {
        if (mState == WINDOW_STATE.HIDE)
            return;
        mDeltaX = mDeltaY = 0;
        mState = WINDOW_STATE.HIDE_BOTTOM;
        OnHiding();
    }
    public void Hide_Corner()
    {
        if (mState == WINDOW_STATE.HIDE)
            return;
        mDeltaX = mDeltaY = 0;
        mState = WINDOW_STATE.HIDE_CORNER;
        OnHiding();
    }

    /// <summary>
    /// The rect takes the screen size at call time, and mouse-over is ignored so the full-screen
    /// rect does not mark every mouse position as over the UI.
    /// </summary>
    protected void _Init(bool isWindow)
    {
        mIgnoreMouseOver = true;

        mIsWindow = isWindow;

        mInitRect.x = 0;
        mInitRect.y = 0;
        mInitRect.width = Screen.width;
        mInitRect.height = Screen.height;

        // Repeated _Init calls update the rect without adding a second entry, which would tick and
        // draw the panel twice a frame.
        if (msWinList.Contains(this) == false)
            msWinList.Add(this);
    }
    protected void _Init(Rect rt, bool isWindow)
    {
        mIgnoreMouseOver = false;

        mIsWindow = isWindow;

        mInitRect.x = rt.x;
        mInitRect.y = rt.y;
        mInitRect.width = rt.width;
        mInitRect.height = rt.height;

        if (msWinList.Contains(this) == false)
            msWinList.Add(this);
    }

    private void OnDestroy()
    {
        msWinList.Remove(this);
    }

    public void MoveToPosition(float x, float y)
    {
        mInitRect.x = x;
        mCurRect.x = x;

        mInitRect.y = y;
        mCurRect.y = y;
    }

    /// <summary>
    /// WorldToScreenPoint uses a bottom-left origin, while GUI rects use top-left, so y is flipped.
    /// </summary>
    public void MoveToPosition(Camera cam, Vector3 pos)
    {
        Vector3 p = cam.WorldToScreenPoint(pos);

        // The projected point becomes the top-left corner, not the centre.
        MoveToPosition(p.x, Screen.height - p.y);
    }

    /// <summary>
    /// Uses GUI calls, so it belongs in an OnGUI pass; hidden panels are still visited, and the
    /// draw methods skip them.
    /// </summary>
    public static void Tick_OnGUI()
    {
        foreach (WinBase win in msWinList)
        {
            win._OnGUI_Begin();
            {
                if (win.mIsWindow)
                    win._OnGUI_Window();
                else
                    win._OnGUI_Control();
            }
            win._OnGUI_End();
        }
    }
    public static void Tick_Update()
    {
        // Input.mousePosition is bottom-left based and GUI rects are top-left based, hence the
        // flip.
        Vector3 mouse_pos = Input.mousePosition;
        mouse_pos.y = Screen.height - mouse_pos.y;

        msIsMouseOver = false;

        foreach (WinBase win in msWinList)
        {
            // This test runs before this frame's _Tick, so it checks against the rect drawn last
            // frame.
            if (win.mCurRect.Contains(mouse_pos) && win.IsShow())
                if (win.IsIgnoreMouseOver() == false)
                    msIsMouseOver = true;
            win._Tick();
        }
    }
}
