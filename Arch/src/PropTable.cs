using System;
using System.Collections.Generic;
using System.Globalization;

namespace Arch
{
	//=====================================================================
	//	PropTable.
	//=====================================================================
	/// <summary>
	/// One row of a sheet: the sheet name and its named columns, in column order. Values are kept
	/// as invariant-culture text, so a row reads back the same in any culture.
	/// </summary>
	public class PropTable
	{
		private readonly List<string> m_Columns = new List<string>();
		private readonly Dictionary<string, string> m_Values = new Dictionary<string, string>();

		public PropTable( string name )
		{
			Name = name;
		}

		public string Name { get; private set; }

		public IEnumerable<string> Columns { get { return m_Columns; } }

		/// <summary>A missing column throws KeyNotFoundException naming the sheet and column.</summary>
		public string this[ string column ]
		{
			get
			{
				string value;
				if ( false == m_Values.TryGetValue( column, out value ) )
					throw new KeyNotFoundException( "sheet " + Name + " has no column " + column );
				return value;
			}
			set
			{
				if ( false == m_Values.ContainsKey( column ) )
					m_Columns.Add( column );
				m_Values[column] = value;
			}
		}

		public void Add( string column, int value )
		{
			this[column] = value.ToString( CultureInfo.InvariantCulture );
		}

		public void Add( string column, float value )
		{
			this[column] = value.ToString( "R", CultureInfo.InvariantCulture );
		}

		public void Add( string column, string value )
		{
			this[column] = value;
		}

		public int ToInt32( string column )
		{
			return int.Parse( this[column], NumberStyles.Integer, CultureInfo.InvariantCulture );
		}

		public float ToSingle( string column )
		{
			return float.Parse( this[column], NumberStyles.Float, CultureInfo.InvariantCulture );
		}

		/// <summary>"Sheet: Column=value, Column=value, ..."</summary>
		public override string ToString()
		{
			var cells = new List<string>();
			foreach ( var column in m_Columns )
				cells.Add( column + "=" + m_Values[column] );
			return Name + ": " + string.Join( ", ", cells );
		}
	}
}
