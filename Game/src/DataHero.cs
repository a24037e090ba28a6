/*
 * Holds the saved hero, inventory, rank and option containers behind static accessors, and adds
 * the equipped item's bonuses to the hero's base stats. The constructor stores the instance, and
 * Init then points the containers at the loaded lists, so both must run before any accessor is
 * read.
 */
using UnityEngine;

using Arch;
public class DataHero
{

	private Container_C1<T_SavedHero, SavedHero, InstanceID> m_HeroData;
	private Container_C1<T_SavedItem, SavedItem, int> m_Inven;
	private Container_C1<T_SavedRank, SavedRank, int> m_Rank;
	private Container_C1<T_SavedOption, SavedOption, int> m_Option;

	public DataHero()
	{
		ms_Instance = this;
	}

	private static DataHero ms_Instance = null;
	public static DataHero Instance { get { return ms_Instance; } }

	#region -- 중복되는 멤버 함수 처리 --
	public static Arch.SavedHero Data
	{
		// Returns the first entry of the hero container.
		get { return ms_Instance.m_HeroData.ElementAt( 0 ); }
	}

	public static Arch.Container_C1<Arch.T_SavedItem, Arch.SavedItem, int> Inven
	{
		get { return ms_Instance.m_Inven; }
	}

	public static Arch.Container_C1<Arch.T_SavedRank, Arch.SavedRank, int> Rank
	{
		get { return ms_Instance.m_Rank; }
	}

	public static Arch.SavedOption Option
	{
		get { return ms_Instance.m_Option.ElementAt( 0 ); }
	}


	public static int Pow
	{
		get
		{
			Arch.DocItem x = null;
			// An Equiped value above zero looks up the item and adds its Power, so base 10 plus
			// Power 5 gives 15; otherwise the base value is returned.
			if ( DataHero.Data.Equiped > 0 ) x = Arch.T_DocItem.LIST[DataHero.Data.Equiped];
			return ( x != null ) ? DataHero.Data.Pow + x.Power : DataHero.Data.Pow;
		}
	}


	public static int Con
	{
		get
		{
			Arch.DocItem x = null;
			if ( DataHero.Data.Equiped > 0 ) x = Arch.T_DocItem.LIST[DataHero.Data.Equiped];
			return ( x != null ) ? DataHero.Data.Con + x.Con : DataHero.Data.Con;
		}
	}


	public static int Rag
	{
		get
		{
			Arch.DocItem x = null;
			if ( DataHero.Data.Equiped > 0 ) x = Arch.T_DocItem.LIST[DataHero.Data.Equiped];
			return ( x != null ) ? DataHero.Data.Rag + x.Rag : DataHero.Data.Rag;
		}
	}
	#endregion



	public static void Init()
	{
		Instance.m_HeroData = Arch.T_SavedHero.LIST;
		Instance.m_Inven = Arch.T_SavedItem.LIST;
		Instance.m_Rank = Arch.T_SavedRank.LIST;
		Instance.m_Option = Arch.T_SavedOption.LIST;
	}



}
