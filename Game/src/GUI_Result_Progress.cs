/*
 * Holds the experience bar and its remaining-exp number on the result screen. OnEnable finds both
 * components on the same object. GUI_Result_Frame sets the bar to the fraction of the level filled
 * and the number to the experience still needed.
 */
using System;

using UnityEngine;

using Arch;

public class GUI_Result_Progress : GUIBase
{
	private static GUI_Result_Progress ms_Instance = null;
	public static GUI_Result_Progress Instance	{ get { return ms_Instance; } }
	public static ObjectNumber Number				{ get { return ms_Instance.m_Number; } }
	/// <summary>
	/// Like Number, it goes through ms_Instance and so needs an enabled instance.
	/// </summary>
	public static ObjectProgress Progress				{ get { return ms_Instance.m_Progress; } }
	
	private ObjectNumber m_Number;
	private ObjectProgress m_Progress;
	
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
		m_Number = GetComponent<ObjectNumber>();
		// The ObjectNumber and the ObjectProgress must both be on this GameObject, since each
		// static accessor returns what is found here.
		m_Progress = GetComponent<ObjectProgress>();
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
