/*
 * Runs the end-of-run result screen as a state machine driven by Update. Starting to show resets
 * the counters and the experience bar. Distance, experience, money and jewels then count up one
 * after another. After that, the experience bar fills and may level the hero up, possibly more
 * than once. A run that beats the saved best waits in PAUSE for the rank-entry panels, whose
 * confirm calls SetState(END). END stores and reports the best, saves, and shows the shop and
 * retry buttons.
 */
using System;

using UnityEngine;

using Arch;

public class GUI_Result_Frame : GUIBase
{
	private static GUI_Result_Frame ms_Instance = null;
	public static GUI_Result_Frame Instance
	{
		get { return ms_Instance; }
	}
	
	public enum STATE
	{
		INIT,
		SHOW,
		DISTANCE,
		EXP,
		MONEY,
		JEWEL,
		PROGRESS1,
		PAUSE,
		END,
	}
	
	/// <summary>
	/// Starts as INIT from OnInit. Change it only through SetState, so the enter and leave hooks
	/// run.
	/// </summary>
	private STATE		m_State;
	/// <summary>
	/// Time since the last state change; each counter phase uses it as its clock.
	/// </summary>
	private float		m_ElapsedTime;
	
	protected override void OnInit()
	{
		m_State = STATE.INIT;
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

	protected override void OnShowing()			{ SetState(STATE.SHOW); }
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
		ms_Instance = this;
		Install(0.1f, 0.1f, 16, false);
		IgnoreMouseEvent(true);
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
		// Advances in every state, but only the time since the last SetState counts, because
		// SetState resets it.
		m_ElapsedTime += Time.deltaTime;
		switch(m_State)
		{
		// SHOW is handled for a single frame: it resets the displays and goes straight on to
		// DISTANCE.
		case STATE.SHOW:
			// A run beats the best while Data.Score is still the old record, which END replaces.
			if(DataHero.Data.Score < ObjectZombie.Score.Distance)
			{
				GUI_Result_NewRecord.Instance.FadeIn();
			}
			GUI_Result_Exp.Number.SetNumber(0, ObjectNumber.ALIGN.CENTER, ObjectNumber.GROUP.MIDDLE, false);
			GUI_Result_Money.Number.SetNumber(0, ObjectNumber.ALIGN.CENTER, ObjectNumber.GROUP.MIDDLE, false);
			GUI_Result_Jewel.Number.SetNumber(0, ObjectNumber.ALIGN.CENTER, ObjectNumber.GROUP.MIDDLE, false);
			DocLevel doc = T_DocLevel.LIST[DataHero.Data.Level];
			if(doc != null)
			{
				// Bar fraction is current exp over the level's NextExp, and the number shows the
				// experience still needed.
				GUI_Result_Progress.Progress.SetProgress((float)DataHero.Data.Exp / (float)doc.NextExp);
				GUI_Result_Progress.Number.SetNumber(doc.NextExp-DataHero.Data.Exp, ObjectNumber.ALIGN.CENTER, ObjectNumber.GROUP.SMALL, false);
			}
			SetState(STATE.DISTANCE);
			break;
			case STATE.DISTANCE:
			float t = ObjectZombie.Score.Distance;
			// Counts up to the total in 0.5 s whatever its size; a distance of 1000 shows 500 at
			// 0.25 s.
			int x = (int)(t * m_ElapsedTime*2f);
			if(x<ObjectZombie.Score.Distance)
			{
				GUI_Result_Distance.Number.SetNumber(x, ObjectNumber.ALIGN.CENTER, ObjectNumber.GROUP.MIDDLE, false);
			}else{
				GUI_Result_Distance.Number.SetNumber(ObjectZombie.Score.Distance, ObjectNumber.ALIGN.CENTER, ObjectNumber.GROUP.MIDDLE, false);
				SetState(STATE.EXP);
			}
			break;
			case STATE.EXP:
			t = ObjectZombie.Score.Exp;
			x = (int)(t * m_ElapsedTime*2f);
			if(x<ObjectZombie.Score.Exp)
			{
				GUI_Result_Exp.Number.SetNumber(x, ObjectNumber.ALIGN.CENTER, ObjectNumber.GROUP.MIDDLE, false);
			}else{
				GUI_Result_Exp.Number.SetNumber(ObjectZombie.Score.Exp, ObjectNumber.ALIGN.CENTER, ObjectNumber.GROUP.MIDDLE, false);
				SetState(STATE.MONEY);
			}
			break;
			case STATE.MONEY:
			t = ObjectZombie.Score.Money;
			x = (int)(t * m_ElapsedTime*2f);
			if(x<ObjectZombie.Score.Money)
			{
				GUI_Result_Money.Number.SetNumber(x, ObjectNumber.ALIGN.CENTER, ObjectNumber.GROUP.MIDDLE, false);
			}else{
				GUI_Result_Money.Number.SetNumber(ObjectZombie.Score.Money, ObjectNumber.ALIGN.CENTER, ObjectNumber.GROUP.MIDDLE, false);
				SetState(STATE.JEWEL);
			}
			break;
			case STATE.JEWEL:
			t = ObjectZombie.Score.Jewel;
			x = (int)(t * m_ElapsedTime*2f);
			if(x<ObjectZombie.Score.Jewel)
			{
				GUI_Result_Jewel.Number.SetNumber(x, ObjectNumber.ALIGN.CENTER, ObjectNumber.GROUP.MIDDLE, false);
			}else{
				GUI_Result_Jewel.Number.SetNumber(ObjectZombie.Score.Jewel, ObjectNumber.ALIGN.CENTER, ObjectNumber.GROUP.MIDDLE, false);
				SetState(STATE.PROGRESS1);
			}
			break;
			case STATE.PROGRESS1:
			doc = T_DocLevel.LIST[DataHero.Data.Level];
			// Without a level entry there is no bar to fill, so the state moves straight to its
			// end.
			if(doc==null)
			{
				SetState(DataHero.Data.Score < ObjectZombie.Score.Distance ? STATE.PAUSE : STATE.END);
				break;
			}
			int gain = ObjectZombie.Score.Exp;
			int exp0 = DataHero.Data.Exp;
			// The bar stops at the level cap or at the total after the gain, whichever is lower.
			int exp1 = Mathf.Min(doc.NextExp, exp0+gain);
			// The bar fills at one whole level per second, starting from the experience already
			// held.
			float xx = exp0 + doc.NextExp * m_ElapsedTime*1f;
			if(xx<exp1)
			{
				GUI_Result_Progress.Progress.SetProgress(xx/(float)doc.NextExp);
				GUI_Result_Progress.Number.SetNumber(doc.NextExp - (int)xx, ObjectNumber.ALIGN.CENTER, ObjectNumber.GROUP.SMALL, false);
			}else if(exp0+gain >= doc.NextExp)
			{
				GUI_Result_Progress.Progress.SetProgress(1);
				GUI_Result_Progress.Number.SetNumber(doc.NextExp - exp1, ObjectNumber.ALIGN.CENTER, ObjectNumber.GROUP.SMALL, false);
				// The carry-over becomes the gain to show on the next level's bar.
				ObjectZombie.Score.Exp = DataHero.Data.Exp + ObjectZombie.Score.Exp - doc.NextExp;
				DataHero.Data.Level++;
				DataHero.Data.Exp = 0;
				DataHero.Data.Stat += 3;
				Root.PlaySound("snd_level_up");
				// SetState ignores a change to the current state, so passing through INIT
				// re-enters PROGRESS1 with a reset clock and the next level's entry.
				SetState(STATE.INIT);
				SetState(STATE.PROGRESS1);
			}else{
				// The gain fits below the next level, so it is stored with a cap of 100000000.
				DataHero.Data.Exp = Mathf.Min(DataHero.Data.Exp + ObjectZombie.Score.Exp, 100000000);
				GUI_Result_Progress.Progress.SetProgress(exp1/(float)doc.NextExp);
				GUI_Result_Progress.Number.SetNumber(doc.NextExp - exp1, ObjectNumber.ALIGN.CENTER, ObjectNumber.GROUP.SMALL, false);
				// A new best waits in PAUSE for the rank entry, whose confirm ends the result.
				SetState(DataHero.Data.Score < ObjectZombie.Score.Distance ? STATE.PAUSE : STATE.END);
			}
			break;
			case STATE.PAUSE:
			break;
			case STATE.END:
			break;
			
		}
	}
	/// <summary>
	/// Leave hook, then the switch, then the clock reset, then the enter hook, so an enter hook
	/// that calls SetState starts from a clean state.
	/// </summary>
	public void SetState(STATE state)
	{
		if(state == m_State)
			return;
		_OnLeaveState(m_State, state);
		STATE old = m_State;
		m_State = state;
		m_ElapsedTime = 0;
		_OnEnterState(old, m_State);
	}
	
	private void _OnEnterState(STATE from, STATE to)
	{
		switch(m_State)
		{
			case STATE.INIT:
			break;
			case STATE.SHOW:
			Root.StopBGM();
			Root.PlaySound("snd_game_end");
			break;
			case STATE.DISTANCE:
			break;
			case STATE.EXP:
			break;
			case STATE.MONEY:
			break;
			case STATE.JEWEL:
			break;
			case STATE.PROGRESS1:
			break;
			case STATE.PAUSE:
			// The rank panels stay up until their confirm ends the result.
			GUI_Rank_New_Frame.Instance.Show();
			WinRankInput.Instance.Show();
			break;
			case STATE.END:
			// Still true for a new best here, because only this step writes Data.Score.
			if(DataHero.Data.Score < ObjectZombie.Score.Distance)
			{
				DataHero.Data.Score = ObjectZombie.Score.Distance;
				if(Kongregate.isValid)
				{
					// Each score service is reported to only if it is available.
					Kongregate.SubmitStatistic("Distance", ObjectZombie.Score.Distance);
				}
				if(GameCenter.isValid)
				{
					GameCenter._SubmitDistance(ObjectZombie.Score.Distance);
				}
			}
			// Saves after the level, experience and best are all updated.
			Root.SaveData();
			GUI_Result_Shop.Instance.Show();
			GUI_Result_Retry.Instance.Show();
			break;
		}
	}
	private void _OnLeaveState(STATE from, STATE to)
	{
		switch(from)
		{
			case STATE.INIT:
			break;
			case STATE.SHOW:
			break;
			case STATE.DISTANCE:
			break;
			case STATE.EXP:
			break;
			case STATE.MONEY:
			break;
			case STATE.JEWEL:
			// The game music resumes once the last counter, jewels, has finished.
			Root.PlayBGM("bgm_game");
			break;
			case STATE.PROGRESS1:
			break;
			case STATE.PAUSE:
			break;
			case STATE.END:
			break;
			
		}
	}
}
