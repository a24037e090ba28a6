/*
 * Shows the player's Money as a number through the ObjectNumber on the same object. The value is
 * redrawn each time the widget starts showing and whenever Refresh is called, which
 * GUI_Shop_Button does after a purchase. Nothing updates it per frame, and it takes no input of
 * its own.
 */
using UnityEngine;
using Arch;

public class GUI_Shop_Coin : GUIBase
{
	// Singleton
	private static GUI_Shop_Coin ms_Instance = null;
	
	private ObjectNumber m_Number;
	
	public static GUI_Shop_Coin Instance { get { return ms_Instance; } }
	/// <summary>
	/// This static accessor reads through the current instance, so an instance must have been
	/// enabled before it is used.
	/// </summary>
	public static ObjectNumber Number { get { return ms_Instance.m_Number; } }
	protected override void OnInit() {}
	
	public override void OnDragStart() {}
	public override void OnDragEnd() {}
	public override void OnDragEnter( GUI_DragBox box ) {}
	public override void OnDragLeave( GUI_DragBox box ) {}
	public override void OnDragReceive( GUI_DragBox box ) {}
	
	protected override void OnShowing()
	{
		Refresh();
	}
	
	protected override void OnShow() {}
	protected override void OnHiding() {}
	protected override void OnHide() {}
	
	protected override void OnMouseEnter() {}
	protected override void OnMouseLeave() {}
	protected override void OnClicking( float x, float y ) {}
	protected override void OnClickMove( float x, float y ) {}
	protected override void OnClick( bool success ) {}
	
	//!------------------------------------------
	//! Script Events
	//!------------------------------------------
	
	private void OnEnable()
	{
		ms_Instance = this;
		Install( 0.1f, 0.1f, 16.0f );
		
		// The component is fetched on each enable. Refresh depends on it, so Refresh works only
		// after OnEnable has run.
		m_Number = GetComponent<ObjectNumber>();
	}
	
	private void OnDisable()
	{
		UnInstall();
	}
	
	private void Update()
	{
		if( !IsShow() ) return;
	}
	
	//!------------------------------------------
	//! Custom Events
	//!------------------------------------------
	
	public void Refresh()
	{
		// Money is drawn left-aligned using ObjectNumber's Y2 group.
		Number.SetNumber( DataHero.Data.Money, ObjectNumber.ALIGN.LEFT, ObjectNumber.GROUP.Y2 );
	}
}
