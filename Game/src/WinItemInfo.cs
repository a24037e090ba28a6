/*
 * Shows a one-line strip for the item the shop cursor has selected, giving its name and its stat
 * changes. Start builds the text styles and nested rects, then registers the panel with
 * _Init(false) as a full-screen control. Each frame, Update refills the two strings while both
 * this panel and the cursor are shown. The shared Tick_OnGUI loop then calls Callback, which draws
 * the box and both labels.
 */
using UnityEngine;
using Arch;

/// <summary>
/// Full-width strip showing the selected shop item's name and non-zero stat changes.
/// </summary>
public class WinItemInfo : WinBase
{
    /// <summary>
    /// Assigned in OnEnable; OnDisable leaves it unchanged, so it refers to the most recently
    /// enabled instance.
    /// </summary>
    private static WinItemInfo ms_Instance = null;
    public static WinItemInfo Instance { get { return ms_Instance; } }

    private Rect mRectFrame;
    private Rect mRectBox;
    private Rect mRectTitle;
    private Rect mRectDesc;

    private GUIStyle m_StyleTitle = new GUIStyle();
    private GUIStyle m_StyleDesc = new GUIStyle();

    private string item_name = string.Empty;
    private string item_desc = string.Empty;
    
    /* ............................................................................... */
    public override void OnShowing() { }
    public override void OnShow() { }
    public override void OnHide() { }
    public override void OnHiding() { }

    public override void Callback(int id)
    {
        // Callback runs inside the group that _OnGUI_Control opens at mCurRect, which _Init(false)
        // sets to the whole screen, so mRectFrame is effectively in screen coordinates.
        GUI.BeginGroup(mRectFrame);
        GUI.Box(mRectBox, string.Empty);
        GUI.Label(mRectTitle, item_name, m_StyleTitle);
        GUI.Label(mRectDesc, item_desc, m_StyleDesc);
        GUI.EndGroup();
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
        m_StyleTitle.normal.textColor = new Color(1.0f, 1.0f, 0);
        m_StyleTitle.fontStyle = FontStyle.Bold;
        m_StyleTitle.alignment = TextAnchor.MiddleRight;
        m_StyleTitle.fontSize = 20;

        m_StyleDesc.normal.textColor = new Color(1.0f, 1.0f, 1.0f);
        m_StyleDesc.alignment = TextAnchor.MiddleLeft;
        m_StyleDesc.fontSize = 18;

        // Placed at 220/320 of the screen height; Update recomputes this so it follows resizes.
        mRectFrame = new Rect(
            .0f,
            Screen.height * 220.0f / 320.0f,
            Screen.width,
            30.0f);

        // These rects are relative to mRectFrame's group. The title takes the left 35% and the
        // description starts at 37%. Example at 800 px: the title spans 0 to 280, and the
        // description starts at 296 and is 480 wide.
        mRectBox = new Rect(
            .0f, 
            .0f,
            Screen.width,
            30.0f);

        mRectTitle = new Rect(
            .0f,
            .0f,
            Screen.width * 0.35f,
            30.0f);

        mRectDesc = new Rect(
            Screen.width * 0.37f,
            .0f,
            Screen.width * 0.6f,
            30.0f);

        // The panel starts in HIDE, so it draws nothing until Show or a fade is called.
        _Init(false);
    }

    private void Update()
    {
        if (IsShow() && GUI_Shop_Cursor.Instance.IsShow())
        {
            GUI_Shop_Cursor cursor = GUI_Shop_Cursor.Instance;

            int item_rid = cursor.SelectedItemRID;

            // The selected RID indexes the table directly. A null entry clears both strings, so no
            // text from the previous item remains.
            DocItem doc = T_DocItem.LIST[item_rid];
            if (doc != null)
            {
                item_name = doc.Name.KOR;

                item_desc = string.Empty;

                // Positive values get an explicit '+'. Zero stats are left out entirely; if all
                // three are zero, the description is empty.
                if (doc.Power > 0)
                    item_desc += "POW(+" + doc.Power.ToString() + ") ";
                else if (doc.Power < 0)
                    item_desc += "POW(" + doc.Power.ToString() + ") ";

                // Example: Power 5, Con 0, Rag -2 gives "POW(+5) RAG(-2) ".
                if (doc.Con > 0)
                    item_desc += "CON(+" + doc.Con.ToString() + ") ";
                else if (doc.Con < 0)
                    item_desc += "CON(" + doc.Con.ToString() + ") ";

                if (doc.Rag > 0)
                    item_desc += "RAG(+" + doc.Rag.ToString() + ")";
                else if (doc.Rag < 0)
                    item_desc += "RAG(" + doc.Rag.ToString() + ") ";
            }
            else
            {
                item_name = string.Empty;
                item_desc = string.Empty;
            }

            // Only y is recomputed here; the widths keep the values set in Start.
            mRectFrame.y = Screen.height * 220.0f / 320.0f;
        }
    }
}
