/*
 * Holds the shop and level tables. Each row class reads itself from a BinTable record, writes
 * itself back with WriteTo, and converts to and from a PropTable for the XML sheets, with ToString
 * printing that PropTable. Binary records carry no field names, so the field order in each
 * BinTable constructor must match its WriteTo exactly. PropTable columns are matched by name, and
 * a column missing in Initialize throws. Each T_ subclass owns one static Container_C1 LIST
 * holding the rows of that table.
 */
using System;

namespace Arch
{
	//=====================================================================
	//	DocLevel.
	//=====================================================================
	/// <summary>Experience a hero needs to pass Level.</summary>
	public class DocLevel : IRow, IDisposable
	{
		public int Level = 0;
		public int NextExp = 0;

		public DocLevel()
		{
		}

		/// <summary>
		/// Reads only the fields: ReadType must already have taken the record's leading class name,
		/// as BinReader does before it calls back.
		/// </summary>
		public DocLevel( BinTable tb )
		{
			Level = tb.ReadInt32();
			NextExp = tb.ReadInt32();
		}

		public void Initialize( PropTable tb )
		{
			Level = tb.ToInt32( "Level" );
			NextExp = tb.ToInt32( "NextExp" );
		}

		public PropTable ToTable()
		{
			// The PropTable name becomes the Sheet Name in XmlWriter, and XmlReader picks its
			// callbacks by it, so it must stay equal to the class name.
			var tb = new PropTable( "DocLevel" );
			tb.Add( "Level", Level );
			tb.Add( "NextExp", NextExp );
			return tb;
		}

		public void WriteTo( BinTable tb )
		{
			// The base class is written even from a T_DocLevel, so the record names DocLevel,
			// which ReadType finds as Arch.DocLevel.
			tb.WriteType( typeof( DocLevel ) );
			tb.Write( Level );
			tb.Write( NextExp );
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

	/// <summary>
	/// Adds only the table. Container_C1 creates rows as T_DocLevel through its new() constraint,
	/// while Alloc( key, obj ) accepts any DocLevel and copies it field by field through ToTable
	/// and Initialize.
	/// </summary>
	public class T_DocLevel : DocLevel
	{
		public static readonly Container_C1<T_DocLevel, DocLevel, int> LIST = new Container_C1<T_DocLevel, DocLevel, int>();
	}

	//=====================================================================
	//	DocItem.
	//=====================================================================
	/// <summary>A weapon sold in the shop.</summary>
	public class DocItem : IRow, IDisposable
	{
		public int ItemRID = 0;
		public E_TYPE_WEAPON WeaponType = E_TYPE_WEAPON.NONE;
		public string Icon = "";
		public int Gold = 0;
		public int Power = 0;
		public int Con = 0;
		public int Rag = 0;
		public LocalText Name = new LocalText();

		public DocItem()
		{
		}

		public DocItem( BinTable tb )
		{
			ItemRID = tb.ReadInt32();
			// Stored as a plain int in both formats; the cast gives an E_TYPE_WEAPON even for a
			// number that no member names.
			WeaponType = (E_TYPE_WEAPON)tb.ReadInt32();
			Icon = tb.ReadString();
			Gold = tb.ReadInt32();
			Power = tb.ReadInt32();
			Con = tb.ReadInt32();
			Rag = tb.ReadInt32();
			// LocalText reads the next three strings, KOR then ENG then CHN, so Name stays last
			// here, as it is in WriteTo.
			Name = new LocalText( tb );
		}

		public void Initialize( PropTable tb )
		{
			ItemRID = tb.ToInt32( "ItemRID" );
			WeaponType = (E_TYPE_WEAPON)tb.ToInt32( "WeaponType" );
			Icon = tb["Icon"];
			Gold = tb.ToInt32( "Gold" );
			Power = tb.ToInt32( "Power" );
			Con = tb.ToInt32( "Con" );
			Rag = tb.ToInt32( "Rag" );
			// Fills the existing LocalText from the columns Name_KOR, Name_ENG and Name_CHN
			// instead of replacing it.
			Name.Initialize( tb, "Name" );
		}

		public PropTable ToTable()
		{
			var tb = new PropTable( "DocItem" );
			tb.Add( "ItemRID", ItemRID );
			tb.Add( "WeaponType", (int)WeaponType );
			tb.Add( "Icon", Icon );
			tb.Add( "Gold", Gold );
			tb.Add( "Power", Power );
			tb.Add( "Con", Con );
			tb.Add( "Rag", Rag );
			Name.AddTo( tb, "Name" );
			return tb;
		}

		public void WriteTo( BinTable tb )
		{
			tb.WriteType( typeof( DocItem ) );
			tb.Write( ItemRID );
			tb.Write( (int)WeaponType );
			tb.Write( Icon );
			tb.Write( Gold );
			tb.Write( Power );
			tb.Write( Con );
			tb.Write( Rag );
			Name.WriteTo( tb );
		}

		public override string ToString()
		{
			return ToTable().ToString();
		}

		public void Dispose()
		{
		}
	}

	public class T_DocItem : DocItem
	{
		public static readonly Container_C1<T_DocItem, DocItem, int> LIST = new Container_C1<T_DocItem, DocItem, int>();
	}

	//=====================================================================
	//	DocConsume.
	//=====================================================================
	/// <summary>A consumable sold in the shop; Exp is a fraction (0.2 is +20%).</summary>
	public class DocConsume : IRow, IDisposable
	{
		public int ConsumeRID = 0;
		public string Icon = "";
		public int Gold = 0;
		public float Exp = 0f;
		public LocalText Name = new LocalText();

		public DocConsume()
		{
		}

		public DocConsume( BinTable tb )
		{
			ConsumeRID = tb.ReadInt32();
			Icon = tb.ReadString();
			Gold = tb.ReadInt32();
			Exp = tb.ReadSingle();
			Name = new LocalText( tb );
		}

		public void Initialize( PropTable tb )
		{
			ConsumeRID = tb.ToInt32( "ConsumeRID" );
			Icon = tb["Icon"];
			Gold = tb.ToInt32( "Gold" );
			Exp = tb.ToSingle( "Exp" );
			Name.Initialize( tb, "Name" );
		}

		public PropTable ToTable()
		{
			var tb = new PropTable( "DocConsume" );
			tb.Add( "ConsumeRID", ConsumeRID );
			tb.Add( "Icon", Icon );
			tb.Add( "Gold", Gold );
			// Exp goes into the PropTable with the round-trip format, so 0.2f is written as "0.2"
			// and parses back to the same float.
			tb.Add( "Exp", Exp );
			Name.AddTo( tb, "Name" );
			return tb;
		}

		public void WriteTo( BinTable tb )
		{
			tb.WriteType( typeof( DocConsume ) );
			tb.Write( ConsumeRID );
			tb.Write( Icon );
			tb.Write( Gold );
			tb.Write( Exp );
			Name.WriteTo( tb );
		}

		public override string ToString()
		{
			return ToTable().ToString();
		}

		public void Dispose()
		{
		}
	}

	public class T_DocConsume : DocConsume
	{
		public static readonly Container_C1<T_DocConsume, DocConsume, int> LIST = new Container_C1<T_DocConsume, DocConsume, int>();
	}

	//=====================================================================
	//	TYPE_WEAPON.
	//=====================================================================
	/// <summary>The description of a weapon kind.</summary>
	public class TYPE_WEAPON : IRow, IDisposable
	{
		public E_TYPE_WEAPON ID = E_TYPE_WEAPON.NONE;
		public LocalText Desc = new LocalText();

		public TYPE_WEAPON()
		{
		}

		public TYPE_WEAPON( BinTable tb )
		{
			ID = (E_TYPE_WEAPON)tb.ReadInt32();
			Desc = new LocalText( tb );
		}

		public void Initialize( PropTable tb )
		{
			ID = (E_TYPE_WEAPON)tb.ToInt32( "ID" );
			Desc.Initialize( tb, "Desc" );
		}

		public PropTable ToTable()
		{
			var tb = new PropTable( "TYPE_WEAPON" );
			tb.Add( "ID", (int)ID );
			Desc.AddTo( tb, "Desc" );
			return tb;
		}

		public void WriteTo( BinTable tb )
		{
			tb.WriteType( typeof( TYPE_WEAPON ) );
			tb.Write( (int)ID );
			Desc.WriteTo( tb );
		}

		public override string ToString()
		{
			return ToTable().ToString();
		}

		public void Dispose()
		{
		}
	}

	public class T_TYPE_WEAPON : TYPE_WEAPON
	{
		/// <summary>
		/// Keyed by the weapon kind itself, so there is one description per E_TYPE_WEAPON value;
		/// Alloc on an existing kind returns that row.
		/// </summary>
		public static readonly Container_C1<T_TYPE_WEAPON, TYPE_WEAPON, E_TYPE_WEAPON> LIST = new Container_C1<T_TYPE_WEAPON, TYPE_WEAPON, E_TYPE_WEAPON>();
	}
}
