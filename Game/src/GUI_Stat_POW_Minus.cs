using UnityEngine;

/// <summary>
/// Lowers pending power by one per press.
/// </summary>
public class GUI_Stat_POW_Minus : GUIBase
{
	private Vector3 init_pos;
	private Vector3 init_scale;

	private static GUI_Stat_POW_Minus ms_Instance = null;
	public static GUI_Stat_POW_Minus Instance
	{
		get { return ms_Instance; }
	}

	/// <summary>
	/// GameObject가 생성되었을 때 호출
	/// </summary>
	protected override void OnInit()
	{
	}
	/// <summary>
	/// Drag요청
	/// </summary>
	public override void OnDragStart()
	{
	}
	/// <summary>
	/// Drag종료
	/// </summary>
	public override void OnDragEnd()
	{
	}
	/// <summary>
	/// DrapBox에 자신이 들어왔을때
	/// </summary>
	/// <param name="box"></param>
	public override void OnDragEnter(GUI_DragBox box)
	{
	}
	/// <summary>
	/// DragBox에 자신이 나갔을때
	/// </summary>
	/// <param name="box"></param>
	public override void OnDragLeave(GUI_DragBox box)
	{
	}
	/// <summary>
	/// DragBox에 자신이 놓였을때
	/// </summary>
	/// <param name="box"></param>
	public override void OnDragReceive(GUI_DragBox box)
	{
	}


	/// <summary>
	/// 보이기 직전에 호출
	/// </summary>
	protected override void OnShowing()
	{
	}
	/// <summary>
	/// 보인 후에 호출
	/// </summary>
	protected override void OnShow()
	{
	}
	/// <summary>
	/// 숨기기 직전에 호출
	/// </summary>
	protected override void OnHiding()
	{
	}
	/// <summary>
	/// 숨긴 후에 호출
	/// </summary>
	protected override void OnHide()
	{
	}
	/// <summary>
	/// MouseEnter
	/// </summary>
	protected override void OnMouseEnter()
	{
	}
	/// <summary>
	/// MouseLeave
	/// </summary>
	protected override void OnMouseLeave()
	{
	}
	/// <summary>
	/// MouseDown
	/// </summary>
	/// <param name="x"></param>
	/// <param name="y"></param>
	protected override void OnClicking(float x, float y)
	{
		Root.PlaySound("snd_ui_click_down");

		Vector3 pos = transform.localPosition;
		pos.y -= 0.3f;
		// Pressed offset of 0.3 units, undone in OnClick.
		transform.localPosition = pos;

		// Never goes below the saved power, so committed points cannot be refunded here.
		if (GUI_Stat_POW.Value > DataHero.Data.Pow)
		{
			GUI_Stat_POW.Value--;
			// Refreshes the shop so the numbers and the remaining points update.
			SceneShop.Instance.RefreshData();
		}
	}
	/// <summary>
	/// MouseDown하고 MouseMove 중일 때
	/// </summary>
	/// <param name="x"></param>
	/// <param name="y"></param>
	protected override void OnClickMove(float x, float y)
	{
	}
	/// <summary>
	/// MouseClick
	/// </summary>
	protected override void OnClick(bool success)
	{
		Root.PlaySound("snd_ui_click_up");

		transform.localPosition = init_pos;
	}

	void OnEnable()
	{
		ms_Instance = this;
		Install(0.1f, 0.1f, 16, false);

		init_pos = transform.localPosition;
		init_scale = transform.localScale;
	}
	void OnDisable()
	{
		UnInstall();
	}
	void Update()
	{
		if (!IsShow())
		{
			return;
		}
	}
}
