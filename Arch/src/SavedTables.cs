/*
 * Holds the player's saved state as tables of heroes, owned items, NPCs, local ranks and options.
 * Each row class follows the same pattern as the shop tables: a BinTable constructor and WriteTo
 * with matching field order, Initialize and ToTable with matching column names, and a T_ subclass
 * owning the static LIST. Heroes and NPCs are keyed by InstanceID, the rest by int. SavedScore
 * stands apart as a plain value holder for one run, copied with Initialize and kept in no table.
 */
using System;

namespace Arch
{
	//=====================================================================
	//	SavedHero.
	//=====================================================================
	/// <summary>A saved hero; Equiped is the ItemRID in hand, 0 for none.</summary>
	public class SavedHero : IRow, IDisposable
	{
		/// <summary>
		/// InstanceID has no members, so 0 is only its zero value; the field crosses both formats
		/// as an int, and any int casts back to an InstanceID.
		/// </summary>
		public InstanceID HeroIID = 0;
		public int HeroRID = 0;
		public int Level = 0;
		public int Exp = 0;
		public int Pow = 0;
		public int Con = 0;
		public int Rag = 0;
		public int Stat = 0;
		public int Money = 0;
		public int Jewel = 0;
		public int Equiped = 0;
		public int Score = 0;

		public SavedHero()
		{
		}

		/// <summary>
		/// Twelve ints, in exactly the order WriteTo writes them. Adding a field means changing
		/// this constructor, WriteTo, Initialize and ToTable together; otherwise every later field
		/// of the record reads misaligned.
		/// </summary>
		public SavedHero( BinTable tb )
		{
			HeroIID = (InstanceID)tb.ReadInt32();
			HeroRID = tb.ReadInt32();
			Level = tb.ReadInt32();
			Exp = tb.ReadInt32();
			Pow = tb.ReadInt32();
			Con = tb.ReadInt32();
			Rag = tb.ReadInt32();
			Stat = tb.ReadInt32();
			Money = tb.ReadInt32();
			Jewel = tb.ReadInt32();
			Equiped = tb.ReadInt32();
			Score = tb.ReadInt32();
		}

		public void Initialize( PropTable tb )
		{
			// A missing column throws KeyNotFoundException and a non-number throws from int.Parse;
			// fields assigned before that point keep their new values.
			HeroIID = (InstanceID)tb.ToInt32( "HeroIID" );
			HeroRID = tb.ToInt32( "HeroRID" );
			Level = tb.ToInt32( "Level" );
			Exp = tb.ToInt32( "Exp" );
			Pow = tb.ToInt32( "Pow" );
			Con = tb.ToInt32( "Con" );
			Rag = tb.ToInt32( "Rag" );
			Stat = tb.ToInt32( "Stat" );
			Money = tb.ToInt32( "Money" );
			Jewel = tb.ToInt32( "Jewel" );
			Equiped = tb.ToInt32( "Equiped" );
			Score = tb.ToInt32( "Score" );
		}

		public PropTable ToTable()
		{
			var tb = new PropTable( "SavedHero" );
			// Cast to int because PropTable.Add takes only int, float and string.
			tb.Add( "HeroIID", (int)HeroIID );
			tb.Add( "HeroRID", HeroRID );
			tb.Add( "Level", Level );
			tb.Add( "Exp", Exp );
			tb.Add( "Pow", Pow );
			tb.Add( "Con", Con );
			tb.Add( "Rag", Rag );
			tb.Add( "Stat", Stat );
			tb.Add( "Money", Money );
			tb.Add( "Jewel", Jewel );
			tb.Add( "Equiped", Equiped );
			tb.Add( "Score", Score );
			return tb;
		}

		/// <summary>
		/// Nothing marks where a record ends, so the next record's class name is found only when
		/// the reading side takes exactly these twelve values.
		/// </summary>
		public void WriteTo( BinTable tb )
		{
			tb.WriteType( typeof( SavedHero ) );
			tb.Write( (int)HeroIID );
			tb.Write( HeroRID );
			tb.Write( Level );
			tb.Write( Exp );
			tb.Write( Pow );
			tb.Write( Con );
			tb.Write( Rag );
			tb.Write( Stat );
			tb.Write( Money );
			tb.Write( Jewel );
			tb.Write( Equiped );
			tb.Write( Score );
		}

		public override string ToString()
		{
			return ToTable().ToString();
		}

		/// <summary>Does nothing: a row stays in its table after a using block.</summary>
		public void Dispose()
		{
		}
	}

	public class T_SavedHero : SavedHero
	{
		/// <summary>
		/// Keyed by InstanceID; the container never reads the key from the row, so the caller
		/// chooses it in Alloc.
		/// </summary>
		public static readonly Container_C1<T_SavedHero, SavedHero, InstanceID> LIST = new Container_C1<T_SavedHero, SavedHero, InstanceID>();
	}

	//=====================================================================
	//	SavedItem.
	//=====================================================================
	/// <summary>An owned item.</summary>
	public class SavedItem : IRow, IDisposable
	{
		public int ItemRID = 0;

		public SavedItem()
		{
		}

		public SavedItem( BinTable tb )
		{
			// The whole record is this one int after the class name.
			ItemRID = tb.ReadInt32();
		}

		public void Initialize( PropTable tb )
		{
			ItemRID = tb.ToInt32( "ItemRID" );
		}

		public PropTable ToTable()
		{
			var tb = new PropTable( "SavedItem" );
			tb.Add( "ItemRID", ItemRID );
			return tb;
		}

		public void WriteTo( BinTable tb )
		{
			tb.WriteType( typeof( SavedItem ) );
			tb.Write( ItemRID );
		}

		public override string ToString()
		{
			return ToTable().ToString();
		}

		public void Dispose()
		{
		}
	}

	public class T_SavedItem : SavedItem
	{
		public static readonly Container_C1<T_SavedItem, SavedItem, int> LIST = new Container_C1<T_SavedItem, SavedItem, int>();
	}

	//=====================================================================
	//	SavedNPC.
	//=====================================================================
	public class SavedNPC : IRow, IDisposable
	{
		public InstanceID NpcIID = 0;

		public SavedNPC()
		{
		}

		public SavedNPC( BinTable tb )
		{
			// The only field, read as an int and cast to InstanceID.
			NpcIID = (InstanceID)tb.ReadInt32();
		}

		public void Initialize( PropTable tb )
		{
			NpcIID = (InstanceID)tb.ToInt32( "NpcIID" );
		}

		public PropTable ToTable()
		{
			var tb = new PropTable( "SavedNPC" );
			tb.Add( "NpcIID", (int)NpcIID );
			return tb;
		}

		public void WriteTo( BinTable tb )
		{
			tb.WriteType( typeof( SavedNPC ) );
			tb.Write( (int)NpcIID );
		}

		public override string ToString()
		{
			return ToTable().ToString();
		}

		public void Dispose()
		{
		}
	}

	public class T_SavedNPC : SavedNPC
	{
		public static readonly Container_C1<T_SavedNPC, SavedNPC, InstanceID> LIST = new Container_C1<T_SavedNPC, SavedNPC, InstanceID>();
	}

	//=====================================================================
	//	SavedRank.
	//=====================================================================
	/// <summary>One entry of the local ranking.</summary>
	public class SavedRank : IRow, IDisposable
	{
		public int Index = 0;
		/// <summary>
		/// A plain string rather than a LocalText; BinaryWriter stores it length-prefixed in UTF-8,
		/// so any characters survive.
		/// </summary>
		public string Name = "";
		public int Distance = 0;

		public SavedRank()
		{
		}

		public SavedRank( BinTable tb )
		{
			Index = tb.ReadInt32();
			Name = tb.ReadString();
			Distance = tb.ReadInt32();
		}

		public void Initialize( PropTable tb )
		{
			Index = tb.ToInt32( "Index" );
			// Taken as the text stands; an empty cell gives an empty name.
			Name = tb["Name"];
			Distance = tb.ToInt32( "Distance" );
		}

		public PropTable ToTable()
		{
			var tb = new PropTable( "SavedRank" );
			tb.Add( "Index", Index );
			tb.Add( "Name", Name );
			tb.Add( "Distance", Distance );
			return tb;
		}

		public void WriteTo( BinTable tb )
		{
			tb.WriteType( typeof( SavedRank ) );
			tb.Write( Index );
			tb.Write( Name );
			tb.Write( Distance );
		}

		public override string ToString()
		{
			return ToTable().ToString();
		}

		public void Dispose()
		{
		}
	}

	public class T_SavedRank : SavedRank
	{
		public static readonly Container_C1<T_SavedRank, SavedRank, int> LIST = new Container_C1<T_SavedRank, SavedRank, int>();
	}

	//=====================================================================
	//	SavedOption.
	//=====================================================================
	/// <summary>Music and sound volumes, 0 to 1.</summary>
	public class SavedOption : IRow, IDisposable
	{
		public int Index = 0;
		/// <summary>
		/// Music and Sound go into the PropTable in the invariant culture, so 0.5 is always "0.5"
		/// and not "0,5" under a comma-decimal culture.
		/// </summary>
		public float Music = 0f;
		public float Sound = 0f;

		public SavedOption()
		{
		}

		public SavedOption( BinTable tb )
		{
			Index = tb.ReadInt32();
			// ReadSingle takes four bytes for each volume, matching the float overload that
			// WriteTo calls.
			Music = tb.ReadSingle();
			Sound = tb.ReadSingle();
		}

		public void Initialize( PropTable tb )
		{
			Index = tb.ToInt32( "Index" );
			Music = tb.ToSingle( "Music" );
			Sound = tb.ToSingle( "Sound" );
		}

		public PropTable ToTable()
		{
			var tb = new PropTable( "SavedOption" );
			tb.Add( "Index", Index );
			tb.Add( "Music", Music );
			tb.Add( "Sound", Sound );
			return tb;
		}

		public void WriteTo( BinTable tb )
		{
			tb.WriteType( typeof( SavedOption ) );
			tb.Write( Index );
			tb.Write( Music );
			tb.Write( Sound );
		}

		public override string ToString()
		{
			return ToTable().ToString();
		}

		public void Dispose()
		{
		}
	}

	public class T_SavedOption : SavedOption
	{
		public static readonly Container_C1<T_SavedOption, SavedOption, int> LIST = new Container_C1<T_SavedOption, SavedOption, int>();
	}

	//=====================================================================
	//	SavedScore.
	//=====================================================================
	/// <summary>One run's result; not a table.</summary>
	public class SavedScore
	{
		/// <summary>
		/// Not an IRow, so it cannot be the row class of a Container_C1, whose D must implement
		/// IRow.
		/// </summary>
		public int Distance = 0;
		public int Exp = 0;
		public int Money = 0;
		public int Jewel = 0;

		/// <summary>Copies every field of other.</summary>
		public void Initialize( SavedScore other )
		{
			// All four fields are ints, so the copy shares nothing with other, and later changes
			// to either leave the other as it was.
			Distance = other.Distance;
			Exp = other.Exp;
			Money = other.Money;
			Jewel = other.Jewel;
		}
	}
}
