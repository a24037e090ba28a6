/*
 * A logo panel that counts time while shown and starts its own fade-out 1.2 seconds after being
 * shown. When it finishes hiding, it loads the Title level. Its drag, mouse and click hooks do
 * nothing.
 */
using UnityEngine;

// GUI_Intro_Logo
public class GUI_Intro_Logo : GUIBase
{ 
    static private GUI_Intro_Logo ms_Instance = null;
    static public GUI_Intro_Logo Instance { get { return ms_Instance; } }

	float               m_ElapsedTime;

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
		// Resets the timer before the panel shows, so each showing waits its full 1.2 seconds.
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
		Application.LoadLevel( "Title" );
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

		Install( 0.1f, 0.1f, 16.0f, false);
		m_ElapsedTime = 0.0f;
	}

	void OnDisable()
	{
		UnInstall();
	}

	void Update()
	{
		if( IsShow() )
		{
			m_ElapsedTime += Time.deltaTime;
			// The State test means FadeOut is called only while the state is SHOW, and not again
			// each frame after the state has moved on.
			if( m_ElapsedTime > 1.2f && State == GUI_STATE.SHOW )
			{
				FadeOut();
			}
		}
	}
}
