/*
 * Registers a number display with the GUIBase machinery and exposes its ObjectNumber component
 * through a static property, so other code can set the height value without holding a reference.
 * OnEnable registers the element, publishes the instance and caches the component. OnDisable
 * unregisters it, and every input and show/hide callback does nothing.
 */
using UnityEngine;

public class GUI_Game_Height : GUIBase
{
	private static GUI_Game_Height ms_Instance = null;
	public static GUI_Game_Height Instance {get {return ms_Instance;}}
    private ObjectNumber m_Number;

    /// <summary>
    /// Reads through ms_Instance, so it can only be used after an instance has run OnEnable.
    /// </summary>
    public static ObjectNumber Number { get { return ms_Instance.m_Number; } }
        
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
		Install(0.1f, 0.1f, 16.0f, false);

		ms_Instance = this;
		m_Number = GetComponent<ObjectNumber>();
	}

	void OnDisable()
	{
		UnInstall();
	}

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}
}
