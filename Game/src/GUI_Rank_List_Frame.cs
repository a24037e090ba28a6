/*
 * Shows the saved runs as a ranked name and distance list, longest first. Refresh rebuilds the
 * rows each time the frame starts showing. Showing and hiding the frame also shows and hides the
 * back button.
 */
using System.Collections.Generic;

using UnityEngine;

public class GUI_Rank_List_Frame : GUIBase
{
	private static GUI_Rank_List_Frame ms_Instance = null;
	public static GUI_Rank_List_Frame Instance	{ get { return ms_Instance; } }
	
	/// <summary>
	/// Rows filled in order. Scores must have at least as many entries as Names.
	/// </summary>
	public GUIText[] Names;
	public ObjectNumber[] Scores;
	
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

	protected override void OnShowing()
	{
		Refresh();
		GUI_Rank_List_Back.Instance.Show();
	}
	protected override void OnShow()			{}
	protected override void OnHiding()			{}
	protected override void OnHide()
	{
		GUI_Rank_List_Back.Instance.Hide();
	}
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
		if(!IsShow())
		{
			return;
		}
	}
	public void Refresh()
	{
		List<Arch.SavedRank> ranks = new List<Arch.SavedRank>();
		// Insertion sort, largest distance first. A run goes before the first kept entry with a
		// strictly smaller distance, so ties keep their saved order; distances 300, 500, 500, 100
		// end as 500, 500, 300, 100.
		foreach(Arch.SavedRank rank in DataHero.Rank.ToArray())
		{
			bool b = false;
			int i = 0;
			foreach(Arch.SavedRank cmp in ranks)
			{
				if(rank.Distance > cmp.Distance)
				{
					ranks.Insert(i, rank);
					b = true;
					break;
				}
				i++;
			}
			// Smaller than or equal to every entry so far, so it goes last, as does the first run
			// into an empty list.
			if(!b)
			{
				ranks.Add(rank);
			}
		}
		
		int j = 0;
		foreach(Arch.SavedRank rank in ranks)
		{
			// Only the five longest runs have a row. The clearing loop below also assumes five
			// slots.
			if(j == Names.Length)
				break;
			// Rows are numbered from 1.
			Names[j].text = (j+1) + ". " + rank.Name;
			Scores[j].SetNumber(rank.Distance, ObjectNumber.ALIGN.RIGHT, ObjectNumber.GROUP.BIG, true);
			j ++;
		}
		
		// Blanks only the names of rows that have no run.
		for(; j<5; j++)
		{
			Names[j].text = string.Empty;
		}
	}
}
