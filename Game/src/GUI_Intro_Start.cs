/*
 * The title menu's start button. A press lowers it by 0.3 with a click-down sound. A release plays
 * the click-up sound and restores the position, and on success it loads the Shop level directly.
 * Unlike the rank and option buttons, it sets no flag and hides no buttons. While shown and not
 * pressed, Update pulses its scale from 1.0 up to 1.01 and back every 0.5 s.
 */
using UnityEngine;

// GUI_Intro_Start
public class GUI_Intro_Start : GUIBase
{
    static private GUI_Intro_Start ms_Instance = null;
    static public GUI_Intro_Start Instance { get { return ms_Instance; } }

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
        // Resets the pulse timer so each showing starts the pulse at scale 1.0.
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

        // The button is restored to init_pos before the level load, so the stored resting position
        // is what remains.
        transform.localPosition = init_pos;

        if(success)
        {
			// goto shop
			Application.LoadLevel( "Shop" );
		}
    }



    // Unity Messages
    void OnEnable()
	{
        ms_Instance = this;

        Install(0.1f, 0.1f, 16.0f, false);

        init_pos = transform.localPosition;
        init_scale = transform.localScale;
    }

	void OnDisable()
	{
		UnInstall();
	}

	void Update()
	{
        if (IsShow())
		{
			// The scale pulse is skipped while pressed, so only the 0.3 press offset moves the
			// button until it is released.
			if( !IsClicked )
			{
				m_ElapsedTime += Time.deltaTime;

				// For example, at 0.3 s the second formula gives 1.02 − 0.015 = 1.005.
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
};
