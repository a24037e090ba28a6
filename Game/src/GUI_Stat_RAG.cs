/*
 * Shows one hero stat as two progress bars, a centred number and a signed difference, with plus
 * and minus indicator renderers. OnEnable publishes the instance through static accessors. The
 * minus and plus buttons use them to read and write the pending m_Value, then ask the shop scene
 * to refresh. Refresh derives everything from DataHero.Data.Rag, DataHero.Rag and m_Value.
 */
using UnityEngine;

public class GUI_Stat_RAG : GUIBase
{
    /// <summary>
    /// Set by every OnEnable, so the static accessors reach the most recently enabled instance;
    /// they dereference it and throw if no instance has been enabled yet.
    /// </summary>
    private static GUI_Stat_RAG ms_Instance = null;

    public ObjectNumber m_Stat;
    public ObjectNumber m_Stat2;
    /// <summary>
    /// Pending value edited by the buttons; Refresh never shows less than DataHero.Data.Rag, so the
    /// default 0 shows the stored stat.
    /// </summary>
    public int m_Value = 0;
    public ObjectProgress progress1;
    public ObjectProgress progress2;    
    public MeshRenderer plus;
    public MeshRenderer minus;

    // static functions
    public static GUI_Stat_RAG Instance { get { return ms_Instance; } }
    public static ObjectProgress Progress { get { return ms_Instance.progress1; } }
    /// <summary>
    /// This static Plus returns the second progress bar, not the plus indicator renderer.
    /// </summary>
    public static ObjectProgress Plus { get { return ms_Instance.progress2; } }
    public static ObjectNumber Stat { get { return ms_Instance.m_Stat; } }
    public static ObjectNumber Stat2 { get { return ms_Instance.m_Stat2; } }
    public static int Value { get { return ms_Instance.m_Value; } set { ms_Instance.m_Value = value; } }

    protected override void
    OnInit()
    {

    }



    #region - DragNDrop Facilities

    public override void
    OnDragStart()
    {
    }

    public override void
    OnDragEnd()
    {
    }

    public override void
    OnDragEnter(GUI_DragBox box)
    {
    }

    public override void
    OnDragLeave(GUI_DragBox box)
    {
    }

    public override void
    OnDragReceive(GUI_DragBox box)
    {
    }

    #endregion

    #region - State change and essential functions

    protected override void
    OnShowing()
    {
    }

    protected override void
    OnShow()
    {
    }

    protected override void
    OnHiding()
    {
    }

    protected override void
    OnHide()
    {
    }

    #endregion

    #region - Mouse/Touch Facilities related functions

    protected override void
    OnMouseEnter()
    {

    }

    protected override void
    OnMouseLeave()
    {
    }

    protected override void
    OnClicking(float x, float y)
    {

    }

    protected override void
    OnClickMove( float x, float y )
    {
    }

    protected override void
    OnClick( bool success )
    {
    }

    #endregion

    

    private void
    OnEnable()
    {
        ms_Instance = this;
        Install(0.1f, 0.1f, 16, false );
    }

    private void
    OnDisable()
    {
        UnInstall();
    }

    private void
    Update()
    {
        if (IsShow() == false) return;
    }

    public void Refresh()
    {
        int rag = DataHero.Data.Rag;
        // Example: Data.Rag 40, DataHero.Rag 45 and m_Value 42 give diff 5 and val 42; the first
        // bar gets 0.45, Stat shows 42, Stat2 shows 5 and the plus indicator lights.
        int diff = DataHero.Rag - rag;
        int val = Mathf.Max(DataHero.Data.Rag, m_Value);

        // rag + diff is simply DataHero.Rag; 100 points fills the bar and Min caps anything above.
        Progress.SetProgress(Mathf.Min(1, (rag + diff) * 0.01f));
        // Second bar for the pending total; e.g. val 45 with diff 5 gives 0.5.
        Plus.SetProgress(Mathf.Min(1, (val + diff) * 0.01f));

        // With no difference both indicators hide and Stat2's whole hierarchy is deactivated; the
        // else branch reactivates it.
        if (diff == 0)
        {
            plus.enabled = false;
            minus.enabled = false;

            Stat.SetNumber(val, ObjectNumber.ALIGN.CENTER, ObjectNumber.GROUP.B2);
            Stat2.gameObject.SetActiveRecursively(false);
        }
        else
        {
            // Exactly one indicator is visible, chosen by the sign of diff.
            if (diff > 0)
            {
                plus.enabled = true;
                minus.enabled = false;
            }
            else
            {
                plus.enabled = false;
                minus.enabled = true;
            }

            Stat.SetNumber(val, ObjectNumber.ALIGN.CENTER, ObjectNumber.GROUP.B2);

            Stat2.gameObject.SetActiveRecursively(true);
            Stat2.SetNumber(diff, ObjectNumber.ALIGN.CENTER, ObjectNumber.GROUP.B2);
        }
    }
}
