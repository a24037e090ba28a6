using System;

namespace Arch
{
	//=====================================================================
	//	BinReader.
	//=====================================================================
	/// <summary>
	/// Walks the records of a BinTable and hands each, with its row class, to the callback, which
	/// reads the record's fields and returns true when it knows the type.
	/// </summary>
	public class BinReader
	{
		private Func<Type, BinTable, bool> m_Callback = null;

		public void SetCallback( Func<Type, BinTable, bool> callback )
		{
			m_Callback = callback;
		}

		/// <summary>
		/// False, with the reason logged, at a record the callback refuses or a malformed or cut
		/// short record; records read before that stay where the callback put them.
		/// </summary>
		public bool ReadFile( BinTable table )
		{
			try
			{
				while ( false == table.IsEnd )
				{
					var type = table.ReadType();

					if ( false == m_Callback( type, table ) )
					{
						Log.DebugMessage( "BinReader: " + table.FilePath + ": no table for record type " + type.Name );
						return false;
					}
				}
				return true;
			}
			catch ( Exception ex )
			{
				Log.DebugMessage( "BinReader: " + table.FilePath + ": " + ex.Message );
				return false;
			}
		}
	}
}
