/*
 * Tab button in the shop that switches between a normal and a selected look. Setting IsSelected
 * activates one of two child objects and, when selecting, snaps the scale to rest. OnShowing
 * reapplies the stored value so the children match once the tab appears. A successful release on
 * an unselected tab asks SceneShop to enter the ITEM state.
 */
using UnityEngine;
using Arch;

public class GUI_Shop_Item : GUIBase
{
	// Singleton
	private static GUI_Shop_Item ms_Instance = null;
	
	public static GUI_Shop_Item Instance { get { return ms_Instance; } }
	
	public bool IsSelected
	{
		get
		{
			return m_IsSelected;
		}
		set
		{
			m_IsSelected = value;
			if( value )
			{
				// The two children are switched as a pair, so exactly one of normal and selected
				// is active after any assignment.
				normal.active = false;
				selected.active = true;
				// Selecting writes init_scale, so it relies on OnEnable having captured the rest
				// scale first.
				transform.localScale = init_scale;
			}
			else
			{
				normal.active = true;
				selected.active = false;
			}
		}
	}
	protected override void OnInit() {}
	
	public override void OnDragStart() {}
	public override void OnDragEnd() {}
	public override void OnDragEnter( GUI_DragBox box ) {}
	public override void OnDragLeave( GUI_DragBox box ) {}
	public override void OnDragReceive( GUI_DragBox box ) {}
	
	protected override void OnShowing()
	{
		// Running the setter again applies a value that may have been stored before the tab was
		// shown.
		IsSelected = m_IsSelected;
	}
	
	protected override void OnShow() {}
	protected override void OnHiding() {}
	protected override void OnHide() {}
	
	protected override void OnMouseEnter() {}
	protected override void OnMouseLeave() {}
	
	protected override void OnClicking( float x, float y )
	{
		Root.PlaySound( "snd_ui_click_down" );
		// Restarting the timer makes the pulse begin from its first phase after the press.
		m_ElapsedTime = 0.0f;
		
		Vector3 temp = transform.localPosition;
		temp.y -= 0.3f;
		transform.localPosition = temp;
	}
	protected override void OnClickMove( float x, float y ) {}
	
	protected override void OnClick( bool success )
	{
		Root.PlaySound( "snd_ui_click_up" );
		transform.localPosition = init_pos;
		// A selected tab ignores releases, so tapping the current tab again does not re-enter the
		// ITEM state.
		if( success && !IsSelected )
		{
			SceneShop.Instance.SetState( SceneShop.STATE.ITEM );
		}
	}
	
	// For animation effect
	#region +++ ANIMATION EFFECT +++
	
	private bool m_IsSelected = false;
	
	public GameObject normal;
	public GameObject selected;
	
	private float m_ElapsedTime = 0.0f;
	private Vector3 init_pos = new Vector3();
	private Vector3 init_scale = new Vector3();
	
	#endregion // --- ANIMATION EFFECT ---
	
	//!------------------------------------------
	//! Script Events
	//!------------------------------------------
	
	private void OnEnable()
	{
		ms_Instance = this;
		Install( 70.0f, 34.0f, 0.1f, 0.1f, 16.0f );
		
		init_pos = transform.localPosition;
		// The rest pose is recaptured on each enable; the IsSelected setter later reads
		// init_scale.
		init_scale = transform.localScale;
	}
	
	private void OnDisable()
	{
		UnInstall();
	}
	
	private void Update()
	{
		if( !IsShow() ) return;
		
		// A selected tab stays at rest scale. Only an unselected tab pulses.
		if( !IsSelected && !IsClicked )
		{
			m_ElapsedTime += Time.deltaTime;
			// 1 + 0.1t peaks at 1.02 at 0.2 s, then 1.04 − 0.1t is back at 1.0 at 0.4 s. The scale
			// rests until 0.5 s, then the cycle restarts.
			if( m_ElapsedTime < 0.2f ) transform.localScale = init_scale * (1.0f + 0.1f*m_ElapsedTime);
			else if( m_ElapsedTime < 0.4f ) transform.localScale = init_scale * (1.04f - 0.1f*m_ElapsedTime);
			else if( m_ElapsedTime < 0.5f ) transform.localScale = init_scale;
			else m_ElapsedTime = 0.0f;
		}
	}
}
