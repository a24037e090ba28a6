/*
 * Holds the number display for the distance counter on the result screen. OnEnable finds the
 * ObjectNumber on the same object, and GUI_Result_Frame writes into it through the static Number,
 * which needs an enabled instance.
 */
using UnityEngine;

using Arch;

public class GUI_Result_Distance : GUIBase
{
	private static GUI_Result_Distance ms_Instance = null;
	public static GUI_Result_Distance Instance	{ get { return ms_Instance; } }
	/// <summary>
	/// Reads through ms_Instance, so it throws NullReferenceException before any instance has been
	/// enabled.
	/// </summary>
	public static ObjectNumber Number				{ get { return ms_Instance.m_Number; } }
	
	private ObjectNumber m_Number;
	
	protected override void OnInit()
	{
	}
	public override void OnDragStart()
	{
    }
	public override void OnDragEnd()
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

	protected override void OnShowing()			{}
	protected override void OnShow()			{}
	protected override void OnHiding()			{}
	protected override void OnHide()			{}
	protected override void OnMouseEnter()		{}
	protected override void OnMouseLeave()		{}
	protected override void OnClicking(float x, float y)
	{}
	protected override void OnClickMove(float x, float y)
	{}
	protected override void OnClick(bool success)
	{}
	void OnEnable()
	{
		Install(0.1f, 0.1f, 16, false);
		ms_Instance = this;
		// Needs an ObjectNumber on the same GameObject; without one, Number returns null.
		m_Number = GetComponent<ObjectNumber>();
	}
	void OnDisable()
	{
		UnInstall();
	}
	void Start()
	{
	}
	void Update()
	{
	}
}
