/*
 * Registers a GUIBase element with no input handling. Each time it starts showing, its local z is
 * set to 1.0 and its x and y are kept.
 */
using UnityEngine;

public class GUI_Load_ToShop : GUIBase
{
	private static GUI_Load_ToShop ms_Instance = null;
	public static GUI_Load_ToShop Instance {get {return ms_Instance;}}

	protected override void OnInit(){}
	public override void OnDragStart(){}
	public override void OnDragEnd(){}
	public override void OnDragEnter(GUI_DragBox box){}
	public override void OnDragLeave(GUI_DragBox box){}
	public override void OnDragReceive(GUI_DragBox box){}

	protected override void OnShowing()
	{
        // Changes a copy and writes it back, because localPosition returns a Vector3 struct; only
        // z is changed.
        Vector3 pos = transform.localPosition;
        pos.z = 1.0f;
        transform.localPosition = pos;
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
