/*
 * Button that raises the pending rag value of GUI_Stat_RAG by one per press while points remain,
 * then has the shop scene refresh. Press and release give the same sound and 0.3-unit dip as the
 * minus button and restore the position recorded in OnEnable.
 */
using UnityEngine;

public class GUI_Stat_RAG_Plus : GUIBase
{
    private static GUI_Stat_RAG_Plus ms_Instance = null;
    private Vector3 init_pos;
    private Vector3 init_scale;

    public static GUI_Stat_RAG_Plus Instance { get { return ms_Instance; } }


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
        Root.PlaySound("snd_ui_click_down");

        Vector3 pos = transform.localPosition;
        pos.y -= 0.3f;
        transform.localPosition = pos;

        // Each term takes the larger of the stored and pending value, so max_val is the total the
        // pending edits reach across POW, CON and RAG.
        int max_val = Mathf.Max(DataHero.Data.Pow, GUI_Stat_POW.Value)
            + Mathf.Max(DataHero.Data.Con, GUI_Stat_CON.Value)
            + Mathf.Max(DataHero.Data.Rag, GUI_Stat_RAG.Value);

        int cur_val = DataHero.Data.Pow + DataHero.Data.Con + DataHero.Data.Rag;

        // Example: stored 10/10/10, Data.Stat 3 and pending POW 11 give max_val 31 and cur_val 30;
        // 33 > 31, so RAG rises. Once pending RAG is 12, max_val is 33 and further presses do
        // nothing.
        if (cur_val + DataHero.Data.Stat > max_val)
        {
            // Lifts a Value below the stored stat, such as the default 0, up to it first, so the
            // first press yields stored + 1 rather than 1.
            GUI_Stat_RAG.Value = Mathf.Max(DataHero.Data.Rag, GUI_Stat_RAG.Value);
            GUI_Stat_RAG.Value++;
            SceneShop.Instance.RefreshData();
        }
    }

    protected override void
    OnClickMove(float x, float y)
    {
    }

    protected override void
    OnClick(bool success)
    {
        Root.PlaySound("snd_ui_click_up");
        transform.localPosition = init_pos;
    }

    #endregion

    private void
    OnEnable()
    {
        ms_Instance = this;

        Install(0.1f, 0.1f, 16, false);

        init_pos = transform.localPosition;
        init_scale = transform.localScale;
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
}
