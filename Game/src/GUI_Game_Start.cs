/*
 * A press-and-release button for the game scene. Pressing plays a click-down sound and lowers the
 * button by 0.5 local units. Releasing plays a click-up sound, returns the button to the position
 * captured on its first enable and moves SceneGame to ANGLE. When the panel shows and the hero's
 * experience is zero, the game guide panel is shown as well, and hiding this panel hides the
 * guide.
 */
using UnityEngine;

// GUI_Game_Start
public class GUI_Game_Start : GUIBase
{
    static private GUI_Game_Start ms_Instance = null;
    static public GUI_Game_Start Instance { get { return ms_Instance; } }

    override protected void OnInit()
    {
    }

    override public void OnDragStart()
    {
    }

    override public void OnDragEnd()
    {
    }

	public override void OnDragEnter(GUI_DragBox box)
    {
    }

	public override void OnDragLeave(GUI_DragBox box)
    {
    }

	public override void OnDragReceive(GUI_DragBox box)
    {
    }

	override protected void OnShowing()
	{
	}

	override protected void OnShow()
	{
        // Only an experience value of exactly zero shows the guide; any other value skips it.
        if(DataHero.Data.Exp == 0)
            GUI_Guide_Game.Instance.Show();
    }

	override protected void OnHiding()
	{
        GUI_Guide_Game.Instance.Hide();
    }

	override protected void OnHide()
	{
    }

	override protected void OnMouseEnter()
	{
    }

	override protected void OnMouseLeave()
	{
    }

	override protected void OnClicking( float x, float y )
	{
        Root.PlaySound("snd_ui_click_down");
        m_ElapsedTime = 0.0f;

        Vector3 v = transform.localPosition;
        v.y -= 0.5f;
        transform.localPosition = v;
    }

	override protected void OnClickMove( float x, float y )
	{
    }

	override protected void OnClick( bool success )
	{
        Root.PlaySound("snd_ui_click_up");

        // The button is put back at the stored init_pos instead of having 0.5 added back, so extra
        // press calls before a release cannot leave it displaced.
        transform.localPosition = init_pos;

        // This runs whatever the success flag is, so a release that does not count as a click
        // still advances the scene to ANGLE.
        SceneGame.Instance.SetState(SceneGame.STATE.ANGLE);
    }

    // Unity Messages
    void OnEnable()
	{
        ms_Instance = this;
        Install(0.1f, 0.1f, 16.0f, false);

        // isInit limits the capture to the first enable, so later enables keep the first resting
        // position and scale.
        if(!isInit)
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

    // variables
    bool isInit;

    float m_ElapsedTime;
    Vector3 init_pos = new Vector3();
    Vector3 init_scale = new Vector3();
}
