/*
 * Acts as a shop button. Pressing plays a down sound and shifts it 0.5 down; releasing plays an up
 * sound, puts it back at its recorded position and moves SceneGame to GOTO_SHOP. The position is
 * recorded once, on the first enable.
 */
using UnityEngine;

public class GUI_Game_Shop : GUIBase
{
	private static GUI_Game_Shop ms_Instance = null;
	public static GUI_Game_Shop Instance {get {return ms_Instance;}}

    Vector3 init_pos = new Vector3();
    Vector3 init_scale = new Vector3();

    /// <summary>
    /// Guards the capture to the first enable, so a later enable while the button is still pressed
    /// down does not record the shifted position as home.
    /// </summary>
    bool isInit = false;
    float m_ElapsedTime=0.0f;
    protected override void OnInit(){}
	public override void OnDragStart(){}
	public override void OnDragEnd(){}
	public override void OnDragEnter(GUI_DragBox box){}
	public override void OnDragLeave(GUI_DragBox box){}
	public override void OnDragReceive(GUI_DragBox box){}

	protected override void OnShowing(){}
	protected override void OnShow(){}

	protected override void OnHiding(){}
	protected override void OnHide(){}
	protected override void OnMouseEnter(){}
	protected override void OnMouseLeave(){}

	protected override void OnClicking(float x, float y)
    {
        Root.PlaySound("snd_ui_click_down");
        // Changes a copy of localPosition and writes it back, because Vector3 is a struct.
        Vector3 pos = transform.localPosition;
        pos.y -= 0.5f;
        transform.localPosition = pos;
    }

	protected override void OnClickMove(float x, float y)
	{
    }

	/// <summary>
	/// Does not check success, so every release restores the position and requests the shop state.
	/// </summary>
	protected override void OnClick(bool success)
	{
        Root.PlaySound("snd_ui_click_up");
        transform.localPosition = init_pos;
        SceneGame.Instance.SetState(SceneGame.STATE.GOTO_SHOP);
    }

	void OnEnable()
	{
		ms_Instance = this;

        Install(0.1f, 0.1f, 16.0f, false);

        if (!isInit)
        {
            isInit = true;
            init_pos = transform.localPosition;
            init_scale = transform.localScale;
        }
    }

	void OnDisable()
	{
		UnInstall();
	}

	void Update()
	{
        if (!IsShow())
            return;
	}
}
