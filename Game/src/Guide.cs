/*
 * Drives the blinking tutorial hints, each a GUIBase component that publishes itself through a
 * static Instance when enabled. While a hint is shown, its Update adds frame time to a timer and
 * blinks the hint on a short cycle. GUI_Guide_Buy, GUI_Guide_Stat_Plus and GUI_Guide_Stat_Confirm
 * also read DataHero.Data each frame. When their condition holds, they show the next hint and hide
 * themselves. Buy hands off to GUI_Shop_Retry and GUI_Guide_Start once something is equipped,
 * while Stat_Plus and Stat_Confirm pass control back and forth based on points placed against
 * points available. A hand-off dereferences the target's Instance, so the target must already have
 * been enabled.
 */
using UnityEngine;

// GUI_Guide_Buy
public class GUI_Guide_Buy : GUIBase
{
    /// <summary>
    /// Set in OnEnable and read by other classes through Instance. OnDisable does not clear it, so
    /// after the component is disabled it still refers to this component.
    /// </summary>
    static private GUI_Guide_Buy ms_Instance = null;
    static public GUI_Guide_Buy Instance { get { return ms_Instance; } }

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

        // Registers with GUIBase. The matching UnInstall in OnDisable means each enable and
        // disable cycle registers once and unregisters once.
        Install(0.1f, 0.1f, 16.0f, false);

        // Resetting to zero makes every enable start in the visible phase of the blink. OnShowing
        // leaves the timer alone, so a guide that is hidden and shown again without being disabled
        // resumes wherever its cycle stood.
        m_ElapsedTime = 0.0f;
	}

	void OnDisable()
	{
        UnInstall();
	}

	void Update()
	{
		// Nothing runs while the guide is hidden, so the timer and the alpha keep their last
		// values until the guide is shown again.
		if ( IsShow() )
		{
			// Once anything is equipped, hand off to the retry button and the start hint, then
			// stop blinking. This is checked every frame while shown.
			if ( DataHero.Data.Equiped != 0 )
			{
				// Both Instance handles are used without a null check. GUI_Shop_Retry and
				// GUI_Guide_Start must therefore already be enabled when an item gets equipped
				// while this guide is showing.
				GUI_Shop_Retry.Instance.Show();
				GUI_Guide_Start.Instance.Show();
				Hide();
				// Returning skips the blink for this frame, so whatever alpha was set last stays
				// in place while the hide runs.
				return;
			}

			// The wrap sets the timer back to zero instead of subtracting 0.5, and no alpha is set
			// on that frame. For example, with the timer at 0.1 and a 0.6 s frame, the timer
			// reaches 0.7 and simply resets, so the previous alpha stays. Time.deltaTime follows
			// Time.timeScale, so a time scale of zero freezes the blink.
			m_ElapsedTime += Time.deltaTime;

			// Blink cycle of 0.5 s: visible for 0.35 s, hidden for 0.15 s.
			if ( m_ElapsedTime < 0.35f )
				SetAlpha( 0, 1.0f );
			else if ( m_ElapsedTime < 0.50f )
				SetAlpha( 0, 0.0f );
			else
				m_ElapsedTime = 0.0f;
		}
	}


    // variables
    float m_ElapsedTime;
}

// GUI_Guide_Game
public class GUI_Guide_Game : GUIBase
{
    static private GUI_Guide_Game ms_Instance = null;
    static public GUI_Guide_Game Instance { get { return ms_Instance; } }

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

        // Same registration as the other guides. Instance is set first, so other code can reach
        // this guide as soon as it is enabled.
        Install(0.1f, 0.1f, 16.0f, false);

        m_ElapsedTime = 0.0f;
	}

	void OnDisable()
	{
        UnInstall();
	}

	void Update()
	{
		if ( IsShow() )
		{
			// GUI_Guide_Game has no exit condition of its own and keeps blinking until something
			// else hides it.
			m_ElapsedTime += Time.deltaTime;

			// Same 0.35 s on and 0.15 s off blink. Game_Start shows and hides it.
			if ( m_ElapsedTime < 0.35f )
				SetAlpha( 0, 1.0f );
			else if ( m_ElapsedTime < 0.50f )
				SetAlpha( 0, 0.0f );
			else
				m_ElapsedTime = 0.0f;
		}
	}

    // variables
    float m_ElapsedTime;
}

// GUI_Guide_Shop
public class GUI_Guide_Shop : GUIBase
{
    static private GUI_Guide_Shop ms_Instance = null;
    static public GUI_Guide_Shop Instance { get { return ms_Instance; } }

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

        m_ElapsedTime = 0.0f;
	}

	void OnDisable()
	{
        UnInstall();
	}

	void Update()
	{
		if ( IsShow() )
		{
			// The timer advances only while the guide is shown, so the cycle always starts from
			// wherever it was left.
			m_ElapsedTime += Time.deltaTime;

			// Same blink timing as the other guides. This class contains no hand-off logic.
			if ( m_ElapsedTime < 0.35f )
				SetAlpha( 0, 1.0f );
			else if ( m_ElapsedTime < 0.50f )
				SetAlpha( 0, 0.0f );
			else
				m_ElapsedTime = 0.0f;
		}
	}


    // variables
    float m_ElapsedTime;
}

// GUI_Guide_Start
public class GUI_Guide_Start : GUIBase
{
    static private GUI_Guide_Start ms_Instance = null;
    static public GUI_Guide_Start Instance { get { return ms_Instance; } }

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

        m_ElapsedTime = 0.0f;
	}

	void OnDisable()
	{
        UnInstall();
	}

	void Update()
	{
		if ( IsShow() )
		{
			// Like GUI_Guide_Game, this guide never hides itself and keeps blinking until other
			// code hides it.
			m_ElapsedTime += Time.deltaTime;

			// Same blink. It is shown by GUI_Guide_Buy once gear is equipped.
			if ( m_ElapsedTime < 0.35f )
				SetAlpha( 0, 1.0f );
			else if ( m_ElapsedTime < 0.50f )
				SetAlpha( 0, 0.0f );
			else
				m_ElapsedTime = 0.0f;
		}
	}

    // variables
    float m_ElapsedTime;
}

// GUI_Guide_Stat_Confirm
public class GUI_Guide_Stat_Confirm : GUIBase
{
    static private GUI_Guide_Stat_Confirm ms_Instance = null;
    static public GUI_Guide_Stat_Confirm Instance { get { return ms_Instance; } }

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

        m_ElapsedTime = 0.0f;
	}
	
	void OnDisable()
	{
        UnInstall();
	}
	
	void Update()
	{
		if ( IsShow() )
		{
			// Sum, per stat, the larger of the saved value and the value pending on screen,
			// meaning the points placed so far.
			int placed_point = Mathf.Max( DataHero.Data.Pow, GUI_Stat_POW.Value ) + Mathf.Max( DataHero.Data.Con, GUI_Stat_CON.Value ) + Mathf.Max( DataHero.Data.Rag, GUI_Stat_RAG.Value );
			// use_point is only the saved total, and adding DataHero.Data.Stat gives every point
			// the hero can assign. Take saved 1+1+1, Stat 2 and on-screen 2+2+1. Then placed is 5
			// and 3+2 is not greater, so confirm keeps blinking. Lowering one on-screen value back
			// to 1 makes placed 4, and the next frame swaps to the plus hint. Because of the Max,
			// an on-screen value below its saved value counts as the saved value, so it never
			// lowers placed.
			int use_point = DataHero.Data.Pow + DataHero.Data.Con + DataHero.Data.Rag;

			// While saved points plus unspent points exceed what is placed, points remain, so go
			// back to the plus hint. GUI_Guide_Stat_Plus uses the opposite test, so the two hints
			// swap.
			if ( use_point + DataHero.Data.Stat > placed_point )
			{
				// The other hint is shown before this one hides. The two tests are exact
				// complements, so the plus hint will not hand straight back unless the data
				// changes between frames.
				GUI_Guide_Stat_Plus.Instance.Show();
				Hide();
				return;
			}

			// The timer advances only on frames where no swap happened, so a swap leaves this
			// guide's cycle where it stopped.
			m_ElapsedTime += Time.deltaTime;
			
			if ( m_ElapsedTime < 0.35f )
				SetAlpha( 0, 1.0f );
			else if ( m_ElapsedTime < 0.50f )
				SetAlpha( 0, 0.0f );
			else
				m_ElapsedTime = 0.0f;
		}
	}
    
    // variables
    float m_ElapsedTime;
}

// GUI_Guide_Stat_Plus
public class GUI_Guide_Stat_Plus : GUIBase
{
    static private GUI_Guide_Stat_Plus ms_Instance = null;
    static public GUI_Guide_Stat_Plus Instance { get { return ms_Instance; } }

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

        m_ElapsedTime = 0.0f;
	}

	void OnDisable()
	{
        UnInstall();
	}

	void Update()
	{
		if ( IsShow() )
		{
			// For example, saved stats of 1+1+1 with 2 unspent points and on-screen values of
			// 2+1+1: 3+2 > 4, so the arrows keep blinking.
			int placed_point = Mathf.Max( DataHero.Data.Pow, GUI_Stat_POW.Value ) + Mathf.Max( DataHero.Data.Con, GUI_Stat_CON.Value ) + Mathf.Max( DataHero.Data.Rag, GUI_Stat_RAG.Value );
			// The hand-off check runs before the blink on every shown frame, so a completed
			// placement is caught within one frame.
			int use_point = DataHero.Data.Pow + DataHero.Data.Con + DataHero.Data.Rag;

			// All points are placed, so switch to the confirm hint.
			if ( use_point + DataHero.Data.Stat <= placed_point )
			{
				// The arrows are not reactivated before the hide, so they keep whatever state the
				// last blink frame gave them, which may be inactive.
				GUI_Guide_Stat_Confirm.Instance.Show();
				Hide();
				return;
			}

			m_ElapsedTime += Time.deltaTime;
			
			// The arrows blink by toggling them active instead of by alpha, on the same 0.35 s on
			// and 0.15 s off cycle.
			if ( m_ElapsedTime < 0.35f )
			{
				// The visible phase calls SetActiveRecursively on every arrow on every frame of
				// the phase, not only when the phase changes. Each arrow's object is switched
				// together with all its children.
				foreach ( Transform arrow in arrows )
					arrow.gameObject.SetActiveRecursively( true );
			}
			else if ( m_ElapsedTime < 0.50f )
			{
				// The arrows go inactive for the rest of the cycle. If the guide hides during this
				// phase, they stay inactive.
				foreach ( Transform arrow in arrows )
					arrow.gameObject.SetActiveRecursively( false );
			}
			else
			{
				// On the wrap frame the arrows are left as the hidden phase set them. They
				// reactivate on the next frame.
				m_ElapsedTime = 0.0f;
			}
		}
	}

    // variables
    float m_ElapsedTime;
    /// <summary>
    /// Assigned in the inspector. If it is left null, the loops throw.
    /// </summary>
    public Transform[] arrows = null;
}

// GUI_Guide_Weapon
public class GUI_Guide_Weapon : GUIBase
{
    static private GUI_Guide_Weapon ms_Instance = null;
    static public GUI_Guide_Weapon Instance { get { return ms_Instance; } }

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

        m_ElapsedTime = 0.0f;
	}

	void OnDisable()
	{
        UnInstall();
	}

	void Update()
	{
		if ( IsShow() )
		{
			// GUI_Guide_Weapon only blinks. Showing and hiding it depend wholly on other code.
			m_ElapsedTime += Time.deltaTime;

			// Same blink cycle. This class contains no hand-off condition.
			if ( m_ElapsedTime < 0.35f )
				SetAlpha( 0, 1.0f );
			else if ( m_ElapsedTime < 0.50f )
				SetAlpha( 0, 0.0f );
			else
				m_ElapsedTime = 0.0f;
		}
	}

    // variables
    float m_ElapsedTime;
}
