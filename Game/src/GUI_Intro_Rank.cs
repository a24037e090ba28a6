/*
 * The title menu's rank button, built the same way as the option button. A press lowers it by 0.3
 * with a sound, and a release restores it. A successful release sets m_OpenRank and slides all
 * three title buttons out with Hide_Left. OnHide then moves SceneTitle to RANK only if the flag
 * was set, so hides started by the other buttons do nothing here. While shown and not pressed,
 * Update pulses the scale on a 0.5 s loop.
 */
using UnityEngine;

// GUI_Intro_Rank
public class GUI_Intro_Rank : GUIBase
{
    static private GUI_Intro_Rank ms_Instance = null;
    static public GUI_Intro_Rank Instance { get { return ms_Instance; } }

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
        // Clears the flag on each showing so a rank click from an earlier visit does not fire on
        // the next hide.
        m_OpenRank = false;

        m_ElapsedTime = 0.0f;
	}

	override protected void OnShow()
	{
	}

	override protected void OnHiding()
	{
	}

	override protected void OnHide()
	{
        if( m_OpenRank )
            SceneTitle.Instance.SetState( SceneTitle.STATE.RANK );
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

        Vector3 v = transform.localPosition;
        v.y -= 0.3f;
        transform.localPosition = v;
	}

	override protected void OnClickMove( float x, float y )
	{
	}

	override protected void OnClick( bool success )
	{
        Root.PlaySound("snd_ui_click_up");

        transform.localPosition = init_pos;

        if(success)
        {
            // Only this button's own flag is set here. The switch to RANK happens in its OnHide.
            m_OpenRank = true;

			GUI_Intro_Start.Instance.Hide_Left();
			GUI_Intro_Rank.Instance.Hide_Left();
			GUI_Intro_Option.Instance.Hide_Left();
        }
    }



    // Unity Messages
    void OnEnable()
	{
        ms_Instance = this;

        Install(0.1f, 0.1f, 16.0f, false);

        // Captured on each enable. OnClick restores init_pos, and the pulse multiplies init_scale.
        init_pos = transform.localPosition;
        init_scale = transform.localScale;
    }

	void OnDisable()
	{
		UnInstall();
	}

	void Update()
	{
		if ( IsShow() )
		{
			// The pulse pauses while the button is pressed and keeps the last scale it set.
			if( !IsClicked )
			{
				m_ElapsedTime += Time.deltaTime;

				// The scale rises from 1.0 to 1.01 over 0.2 s, falls back to 1.0 by 0.4 s, holds
				// until 0.5 s, and then the cycle restarts from zero.
				if( m_ElapsedTime < 0.2f )
					transform.localScale = init_scale * ( 1.0f + 0.05f * m_ElapsedTime );
				else if( m_ElapsedTime < 0.4f )
					transform.localScale = init_scale * ( 1.02f - 0.05f * m_ElapsedTime );
				else if( m_ElapsedTime < 0.5f )
					transform.localScale = init_scale;
				else
					m_ElapsedTime = 0.0f;
			}
		}
    }

    // variables
    Vector3 init_pos = new Vector3();
    Vector3 init_scale = new Vector3();

    float m_ElapsedTime;
    bool m_OpenRank;
}
