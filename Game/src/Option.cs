/*
 * Two option-screen panels. GUI_Option_Back is a back button with the same press dip, release
 * restore and scale pulse as the title buttons. A successful release returns either to the title
 * menu or to the shop's previous state. GUI_Option_Frame shows and hides the back, music and sound
 * panels together with itself. Both set their static Instance to null in OnDisable, so Instance is
 * null while a panel is disabled.
 */
using UnityEngine;

// GUI_Option_Back
public class GUI_Option_Back : GUIBase
{
    static private GUI_Option_Back ms_Instance = null;
    static public GUI_Option_Back Instance { get { return ms_Instance; } }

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

        transform.localPosition = init_pos;

        if(success)
        {
            // In the title go back to the menu; in the shop go back to whatever state the shop
            // scene was in before the option panel opened.
            if( SceneTitle.Instance != null )
                SceneTitle.Instance.SetState( SceneTitle.STATE.MENU );
            else
                SceneShop.Instance.SetState( SceneShop.Instance.GetOldState() );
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
        // Setting Instance to null here keeps the static from pointing at a disabled panel. The
        // scene check above relies on that same pattern for SceneTitle.
        ms_Instance = null;

		UnInstall();
	}

	void Update()
	{
        if ( IsShow() )
		{
			if( !IsClicked )
			{
				// The pulse timer runs only while the button is shown and not pressed. OnShowing
				// sets it back to zero.
				m_ElapsedTime += Time.deltaTime;

				// The same scale cycle as the title buttons: up to 1.01 at 0.2 s, back to 1.0 at
				// 0.4 s, reset at 0.5 s.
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
}

// GUI_Option_Frame
public class GUI_Option_Frame : GUIBase
{
    static private GUI_Option_Frame ms_Instance = null;
    static public GUI_Option_Frame Instance { get { return ms_Instance; } }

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
        // Needs the back, music and sound panels to be enabled so their Instance properties are
        // set; the back panel's Instance is null once it is disabled.
        GUI_Option_Back.Instance.Show();
        GUI_Option_Music.Instance.Show();
        GUI_Option_Sound.Instance.Show();
	}

	override protected void OnShow()
	{
	}

	override protected void OnHiding()
	{
	}

	override protected void OnHide()
	{
        // Hides the same three panels that OnShowing showed, so they stay in step with the frame.
        GUI_Option_Back.Instance.Hide();
        GUI_Option_Music.Instance.Hide();
        GUI_Option_Sound.Instance.Hide();
	}

	override protected void OnMouseEnter()
	{
	}

	override protected void OnMouseLeave()
	{
	}

	override protected void OnClicking( float x, float y )
	{
	}

	override protected void OnClickMove( float x, float y )
	{
	}

	override protected void OnClick( bool success )
	{
    }


    // Unity Messages
    void OnEnable()
	{
        ms_Instance = this;

        Install(0.1f, 0.1f, 16.0f, false);
    }

	void OnDisable()
	{
        // Clearing Instance means callers see null after a disable, not a disabled frame.
        ms_Instance = null;

		UnInstall();
	}
}
