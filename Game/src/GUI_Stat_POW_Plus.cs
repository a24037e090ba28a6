using UnityEngine;

/// <summary>
/// Raises pending power by one per press while points remain.
/// </summary>
public class GUI_Stat_POW_Plus : GUIBase
{
	private Vector3 init_pos;
	private Vector3 init_scale;

	private static GUI_Stat_POW_Plus ms_Instance = null;
	public static GUI_Stat_POW_Plus Instance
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
		transform.localPosition = pos;

		// Total including pending values, minus the saved total, gives the points already
		// allocated. Example: pending sum 23 against saved 21 is 2 allocated.
		int max_val = Mathf.Max(DataHero.Data.Pow, GUI_Stat_POW.Value) + Mathf.Max(DataHero.Data.Con, GUI_Stat_CON.Value) + Mathf.Max(DataHero.Data.Rag, GUI_Stat_RAG.Value);
		int cur_val = DataHero.Data.Pow + DataHero.Data.Con + DataHero.Data.Rag;
		// Blocks the increase once allocated points reach Stat.
		if (cur_val + DataHero.Data.Stat > max_val)
		{
			// Lifts pending to the saved value before incrementing, so the first press yields
			// saved + 1.
			GUI_Stat_POW.Value = Mathf.Max(DataHero.Data.Pow, GUI_Stat_POW.Value);
			GUI_Stat_POW.Value++;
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

		// Always returns the button to its rest position.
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
