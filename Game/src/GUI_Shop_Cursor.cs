/*
 * Swipeable item carousel for the shop. m_SelectedIndex indexes T_DocItem.LIST, and
 * SelectedItemRID gives that item's RID to the buy button. While pressed, Update turns horizontal
 * drag into index steps, counted from the index at press time, and offsets the five slots to
 * match. On release, m_Move holds the distance needed to slide the centre slot back to zero, and
 * Update plays it out at 30 units per second. Every shown frame, _Refresh refills the slots with
 * icon, owned or equipped marks and price for items index−2 through index+2.
 */
using UnityEngine;
using Arch;

public class GUI_Shop_Cursor : GUIBase
{
	// Singleton
	private static GUI_Shop_Cursor ms_Instance = null;
	
	public static GUI_Shop_Cursor Instance { get { return ms_Instance; } }
	
	public int SelectedItemRID
	{
		get
		{
			// An out-of-range index, including any index on an empty list, yields 0 instead of
			// throwing.
			if( m_SelectedIndex < 0 || m_SelectedIndex >= T_DocItem.LIST.Count )
				return 0;
			
			return T_DocItem.LIST.ElementAt(m_SelectedIndex).ItemRID;
		}
	}
	protected override void OnInit()
	{
		// Initialisation puts the selection on the first item.
		m_SelectedIndex = 0;
	}
	
	public override void OnDragStart() {}
	public override void OnDragEnd() {}
	public override void OnDragEnter( GUI_DragBox box ) {}
	public override void OnDragLeave( GUI_DragBox box ) {}
	public override void OnDragReceive( GUI_DragBox box ) {}
	
	protected override void OnShowing()
	{
		// Clearing these stops a slide left over from an earlier visit from replaying on show.
		m_StartX = 0.0f;
		m_EndX = 0.0f;
		m_Move = 0.0f;
		_Refresh();
	}
	
	protected override void OnShow() {}
	protected override void OnHiding() {}
	protected override void OnHide() {}
	
	protected override void OnMouseEnter() {}
	protected override void OnMouseLeave() {}
	
	protected override void OnClicking( float x, float y )
	{
		// Swipes are measured from the index at press time, so dragging back to the start returns
		// to that item.
		m_ClickIndex = m_SelectedIndex;

		m_StartX = x;
		m_EndX = x;
		m_Move = 0.0f;
	}
	protected override void OnClickMove( float x, float y )
	{
		m_EndX = x;
	}
	
	protected override void OnClick( bool success )
	{
		// Slot 2 is the centre, at rest x = 0, so its current x is the offset still to undo.
		// Example: releasing with the centre at x = 3 gives m_Move = −3.
		m_Move = -icons[2].transform.localPosition.x;
	}
	//!------------------------------------------
	//! Script Events
	//!------------------------------------------
	
	private void OnEnable()
	{
		Install( Screen.width, 120.0f, 0.1f, 0.1f, 16.0f );
		ms_Instance = this;
	}
	
	private void OnDisable()
	{
		UnInstall();
	}
	
	private void Update()
	{
		if( !IsShow() )
			return;
		

		if( IsClicked )
		{
			// The drag is scaled so that a full-screen swipe equals 48 units, which is four
			// 12-unit slots.
			float delta = 48.0f*(m_EndX - m_StartX) / Screen.width;
			
			m_SelectedIndex = m_ClickIndex;
			// Each step needs more than half a slot (6) of drag and consumes 12. Example: delta 20
			// becomes 8 and then −4, which is two items back and a −4 offset. Rightward drag
			// lowers the index, and both loops stop at the list ends.
			while( delta > +6.0f && m_SelectedIndex > 0 )
			{
				delta -= 12.0f;
				--m_SelectedIndex;
			}
			while( delta < -6.0f && m_SelectedIndex < T_DocItem.LIST.Count-1 )
			{
				delta += 12.0f;
				++m_SelectedIndex;
			}
			
			for( int i = 0; i < icons.Length; ++i )
			{
				Vector3 temp2 = icons[i].transform.localPosition;
				// The slots sit at −24, −12, 0, 12 and 24 plus the leftover delta. The delta is
				// clamped to ±6, so at a list end the row shifts at most half a slot.
				if( delta > 0.0f )
					temp2.x = i*12.0f - 24.0f + Mathf.Min( 6.0f, delta );
				else
					temp2.x = i*12.0f - 24.0f + Mathf.Max( -6.0f, delta );
				icons[i].transform.localPosition = temp2;
				// All five overlay arrays share the icon's position, so each one needs an entry
				// for every icon index.
				equiped[i].transform.localPosition = temp2;
				sold[i].transform.localPosition = temp2;
				numbers[i].transform.localPosition = temp2;
				red_numbers[i].transform.localPosition = temp2;
			}
		}
		else if( m_Move != 0 )
		{
			// The slide moves at most 30 units per second and never past the remaining m_Move.
			// Example: with m_Move −3 and a 0.05 s frame, this frame moves −1.5.
			float delta;
			if( m_Move > 0.0f )
				delta = Mathf.Min( m_Move, 30.0f*Time.deltaTime );
			else
				delta = Mathf.Max( m_Move, -30.0f*Time.deltaTime );
			m_Move -= delta;
			
			for( int i = 0; i < icons.Length; ++i )
			{
				Vector3 temp2 = icons[i].transform.localPosition;
				temp2.x += delta;
				icons[i].transform.localPosition = temp2;
				equiped[i].transform.localPosition = temp2;
				sold[i].transform.localPosition = temp2;
				numbers[i].transform.localPosition = temp2;
				red_numbers[i].transform.localPosition = temp2;
			}
		}
		
		// Refreshing every shown frame keeps the slots in step with the index, Money and
		// inventory.
		_Refresh();
	}
	
	//!------------------------------------------
	//! Refresh ui contents
	//!------------------------------------------
	
	private void _Refresh()
	{
		// Slot i shows item m_SelectedIndex + i − 2. For example, index 0 leaves slots 0 and 1
		// empty.
		for( int i = 0; i < 5; i++ )
		{
			int index = i + m_SelectedIndex - 2;
			if( index < 0 || index >= T_DocItem.LIST.Count )
			{
				icons[i].enabled = false;
				icons[i].material.mainTexture = null;
				equiped[i].enabled = false;
				sold[i].enabled = false;
				numbers[i].gameObject.SetActiveRecursively( false );
				red_numbers[i].gameObject.SetActiveRecursively( false );
			}
			else
			{
				DocItem doc = T_DocItem.LIST.ElementAt( index );
				if( doc == null )
				{
					icons[i].enabled = false;
					icons[i].material.mainTexture = null;
					equiped[i].enabled = false;
					sold[i].enabled = false;
					numbers[i].gameObject.SetActiveRecursively( false );
					red_numbers[i].gameObject.SetActiveRecursively( false );
				}
				else
				{
					icons[i].enabled = true;
					// The icon texture is taken from Root.Icons using the doc's Icon value.
					icons[i].material.mainTexture = Root.Icons[doc.Icon];
					equiped[i].enabled = true;
					// There are three cases. The equipped item shows only the equipped mark, an
					// owned item shows the sold mark, and an unowned item shows its price.
					if( DataHero.Inven.Contains(doc.ItemRID) )
					{
						if( DataHero.Data.Equiped == doc.ItemRID )
						{
							sold[i].enabled = false;
							equiped[i].enabled = true;
							numbers[i].gameObject.SetActiveRecursively( false );
							red_numbers[i].gameObject.SetActiveRecursively( false );
						}
						else
						{
							sold[i].enabled = true;
							equiped[i].enabled = false;
							numbers[i].gameObject.SetActiveRecursively( false );
							red_numbers[i].gameObject.SetActiveRecursively( false );
						}
					}
					else
					{
						sold[i].enabled = false;
						equiped[i].enabled = false;
						// An affordable price is drawn in numbers and an unaffordable one in
						// red_numbers. Example: Money 50 and Gold 80 shows the red price.
						if( DataHero.Data.Money >= doc.Gold )
						{
							numbers[i].gameObject.SetActiveRecursively( true );
							numbers[i].SetNumber( doc.Gold, ObjectNumber.ALIGN.CENTER, ObjectNumber.GROUP.G );
							red_numbers[i].gameObject.SetActiveRecursively( false );
						}
						else
						{
							numbers[i].gameObject.SetActiveRecursively( false );
							red_numbers[i].gameObject.SetActiveRecursively( true );
							red_numbers[i].SetNumber( doc.Gold, ObjectNumber.ALIGN.CENTER, ObjectNumber.GROUP.G );
						}
					}
				}
			}
		}
	}
	
	// Private fields
	private float m_StartX;
	private float m_EndX;
	private float m_Move;
	
	private int m_ClickIndex;
	private int m_SelectedIndex;
	
	/// <summary>
	/// These five arrays run in parallel. _Refresh indexes them 0 to 4, and Update uses
	/// icons.Length for all of them, so each needs at least five entries and as many as icons.
	/// </summary>
	public MeshRenderer[] icons;
	public MeshRenderer[] equiped;
	public MeshRenderer[] sold;
	public ObjectNumber[] numbers;
	public ObjectNumber[] red_numbers;
}
