/*
 * Shop button that gives press feedback only. A press plays a click and dips it 0.3 units, and a
 * release plays the release sound and restores its position. No action is tied to a successful
 * release. While shown and not pressed, its scale pulses on a half-second cycle with a peak of
 * 1.02.
 */
using UnityEngine;
using Arch;

public class GUI_Shop_GetMore : GUIBase
{
	// Singleton
	private static GUI_Shop_GetMore ms_Instance = null;
	
	public static GUI_Shop_GetMore Instance { get { return ms_Instance; } }
	protected override void OnInit() {}
	
	public override void OnDragStart() {}
	public override void OnDragEnd() {}
	public override void OnDragEnter( GUI_DragBox box ) {}
	public override void OnDragLeave( GUI_DragBox box ) {}
	public override void OnDragReceive( GUI_DragBox box ) {}
	
	protected override void OnShowing() {}
	protected override void OnShow() {}
	protected override void OnHiding() {}
	protected override void OnHide() {}
	
	protected override void OnMouseEnter() {}
	protected override void OnMouseLeave() {}
	
	protected override void OnClicking( float x, float y )
	{
		Root.PlaySound( "snd_ui_click_down" );
		// Restarting the timer makes the pulse begin again after the press.
		m_ElapsedTime = 0.0f;

		Vector3 temp = transform.localPosition;
		temp.y -= 0.3f;
		transform.localPosition = temp;
	}
	protected override void OnClickMove( float x, float y ) {}

	protected override void OnClick( bool success )
	{
		Root.PlaySound( "snd_ui_click_up" );
		// success is not read, so every release, on or off the button, only restores the pose.
		transform.localPosition = init_pos;
	}
	
	// For animation effect
	#region +++ ANIMATION EFFECT +++
	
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
		Install( 0.1f, 0.1f, 16.0f );
		
		// The rest pose is recaptured on each enable.
		init_pos = transform.localPosition;
		init_scale = transform.localScale;
	}
	
	private void OnDisable()
	{
		UnInstall();
	}
	
	private void Update()
	{
		if( !IsShow() )
			return;

		if( !IsClicked )
		{
			m_ElapsedTime += Time.deltaTime;
			// 1 + 0.1t reaches 1.02 at 0.2 s, then 1.04 − 0.1t returns to 1.0 at 0.4 s. The scale
			// rests until 0.5 s, when the timer resets.
			if( m_ElapsedTime < 0.2f ) transform.localScale = init_scale * (1.0f + 0.1f*m_ElapsedTime);
			else if( m_ElapsedTime < 0.4f ) transform.localScale = init_scale * (1.04f - 0.1f*m_ElapsedTime);
			else if( m_ElapsedTime < 0.5f ) transform.localScale = init_scale;
			else m_ElapsedTime = 0.0f;
		}
	}
}
