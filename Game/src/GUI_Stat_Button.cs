using UnityEngine;

/// <summary>
/// Confirm button that commits the pending stat values to the hero data and saves.
/// </summary>
public class GUI_Stat_Button : GUIBase
{
	private bool isInit = false;
	private float m_ElapsedTime;
	private Vector3 init_pos;
	private Vector3 init_scale;

	private static GUI_Stat_Button ms_Instance = null;
	public static GUI_Stat_Button Instance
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
		if (success)
		{
			// Total of the stats after confirming. Each stat takes the larger of its saved and
			// pending values, so a pending value below the saved one never lowers it.
			int max_val = Mathf.Max(DataHero.Data.Pow, GUI_Stat_POW.Value) + Mathf.Max(DataHero.Data.Con, GUI_Stat_CON.Value) + Mathf.Max(DataHero.Data.Rag, GUI_Stat_RAG.Value);
			int cur_val = DataHero.Data.Pow + DataHero.Data.Con + DataHero.Data.Rag;
			// Points left = Stat - (new total - saved total). Example: Stat 5, Pow 10→12, Con 8→8,
			// Rag 3 with pending 0 gives 23 - 21 = 2 spent, so 3 remain.
			int remain = DataHero.Data.Stat - max_val + cur_val;

			DataHero.Data.Pow = Mathf.Max(DataHero.Data.Pow, GUI_Stat_POW.Value);
			DataHero.Data.Con = Mathf.Max(DataHero.Data.Con, GUI_Stat_CON.Value);
			DataHero.Data.Rag = Mathf.Max(DataHero.Data.Rag, GUI_Stat_RAG.Value);
			// Commit order matters. The remainder was computed from the saved values before they
			// were overwritten above.
			DataHero.Data.Stat = remain;
			SceneShop.Instance.RefreshData();
			// The button hides itself once no points are left to spend.
			if (remain == 0)
			{
				Hide();
			}
			GUI_Guide_Stat_Confirm.Instance.Hide();

			// Persists only after the hero data and the display have been updated.
			Root.SaveData();
		}
	}

	void OnEnable()
	{
		ms_Instance = this;
		Install(103, 49, 0.1f, 0.1f, 16);
		// Rest position and scale are captured only on the first enable. Re-enabling does not
		// rebase them.
		if (!isInit)
		{
			isInit = true;
			init_pos = transform.localPosition;
			init_scale = transform.localScale;
		}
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
