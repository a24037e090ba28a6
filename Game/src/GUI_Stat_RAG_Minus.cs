/*
 * Button that lowers the pending rag value of GUI_Stat_RAG by one per press, never below the
 * stored DataHero.Data.Rag, then has the shop scene refresh. Pressing plays a down sound and drops
 * the button 0.3 units. Release plays an up sound and restores the local position captured on
 * enable.
 */
using UnityEngine;

public class GUI_Stat_RAG_Minus : GUIBase
{
    private static GUI_Stat_RAG_Minus ms_Instance = null;
    /// <summary>
    /// Rest position captured in OnEnable; OnClick snaps back to it instead of adding 0.3, so
    /// repeated presses cannot make the button drift.
    /// </summary>
    private Vector3 init_pos;
    private Vector3 init_scale;

    public static GUI_Stat_RAG_Minus Instance { get { return ms_Instance; } }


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

        // Example: Value 42 with Data.Rag 40 steps to 41, then 40, then stops; a Value already at
        // or below the stored stat is left alone.
        if(GUI_Stat_RAG.Value > DataHero.Data.Rag)
        {
            GUI_Stat_RAG.Value--;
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
