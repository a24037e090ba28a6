/*
 * Registers a GUIBase element with no behaviour of its own. OnEnable publishes the instance and
 * registers it, OnDisable unregisters it, and every callback and Update does nothing visible.
 */
using UnityEngine;

public class GUI_Loading : GUIBase
{
	private static GUI_Loading ms_Instance = null;
	/// <summary>
	/// Holds the most recently enabled instance; OnDisable does not clear it.
	/// </summary>
	public static GUI_Loading Instance {get {return ms_Instance;}}

	protected override void OnInit(){}
	public override void OnDragStart(){}
	public override void OnDragEnd(){}
	public override void OnDragEnter(GUI_DragBox box){}
	public override void OnDragLeave(GUI_DragBox box){}
	public override void OnDragReceive(GUI_DragBox box){}

	protected override void OnShowing()
	{
    }
	protected override void OnShow()
	{
    }

	protected override void OnHiding()
	{
	}

	protected override void OnHide()
	{
	}

	protected override void OnMouseEnter()
	{
	}

	protected override void OnMouseLeave()
	{
	}

	protected override void OnClicking(float x, float y)
	{
	}

	protected override void OnClickMove(float x, float y)
	{
	}

	protected override void OnClick(bool success)
	{
	}

	void OnEnable()
	{
		ms_Instance = this;

		Install(0.1f, 0.1f, 16.0f, false);
	}

	void OnDisable()
	{
		UnInstall();
	}

	void Update()
	{
        if (!IsShow())
            return;
	}
}
