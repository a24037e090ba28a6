using System;

namespace Arch
{
	//=====================================================================
	//	E_TYPE_WEAPON.
	//=====================================================================
	/// <summary>Weapon kinds, as DocItem.WeaponType and the TYPE_WEAPON keys.</summary>
	public enum E_TYPE_WEAPON
	{
		NONE = 0,
		WOOD = 1,
		PIPE = 2,
		HAMMER = 3,
		FISH = 4,
	}

	//=====================================================================
	//	InstanceID.
	//=====================================================================
	/// <summary>Instance key of saved heroes and NPCs.</summary>
	public enum InstanceID : int
	{
	}

	//=====================================================================
	//	LocalText.
	//=====================================================================
	/// <summary>A text in each language; empty, never null, in a new row.</summary>
	public class LocalText
	{
		public string KOR = "";
		public string ENG = "";
		public string CHN = "";

		public LocalText()
		{
		}

		public LocalText( BinTable tb )
		{
			KOR = tb.ReadString();
			ENG = tb.ReadString();
			CHN = tb.ReadString();
		}

		/// <summary>Reads the columns column_KOR, column_ENG, column_CHN.</summary>
		public void Initialize( PropTable tb, string column )
		{
			KOR = tb[column + "_KOR"];
			ENG = tb[column + "_ENG"];
			CHN = tb[column + "_CHN"];
		}

		public void AddTo( PropTable tb, string column )
		{
			tb.Add( column + "_KOR", KOR );
			tb.Add( column + "_ENG", ENG );
			tb.Add( column + "_CHN", CHN );
		}

		public void WriteTo( BinTable tb )
		{
			tb.Write( KOR );
			tb.Write( ENG );
			tb.Write( CHN );
		}
	}
}
