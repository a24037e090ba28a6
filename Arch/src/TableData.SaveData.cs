/*
 * Fills, empties, prints and persists five static save-data lists: T_SavedHero, T_SavedItem,
 * T_SavedNPC, T_SavedRank and T_SavedOption. XML rows go through per-sheet callbacks keyed by a
 * column, and binary records go through one type-dispatching callback. Both save paths write the
 * lists in a fixed order. Hero and NPC entries are keyed by an InstanceID cast from an int column,
 * items by ItemRID, and ranks and options by an Index column. Load_SaveData seeds one starting
 * hero instead of reading a file.
 */
using System;

namespace Arch
{
	//=====================================================================
	//	loadSAVE.
	//=====================================================================
	public partial class TableData
	{
		/// <summary>
		/// Set to true by every save-data row callback, by the binary record callback and by
		/// Load_SaveData. UnLoad_SaveData does not reset it.
		/// </summary>
		public static bool isLoad_SaveData
		{
			get { return m_isLoad_SaveData; }
			set { m_isLoad_SaveData = value; }
		}

		private static bool m_isLoad_SaveData = false;

		//=====================================================================
		//	SavedHero 
		//=====================================================================
		private static void Callback_SavedHero( string sheet_name, PropTable tb )
		{
			// The callbacks write the backing field directly, while Load_SaveData goes through the
			// property. The effect is the same, since the setter only stores the value.
			m_isLoad_SaveData = true;

			// HeroIID is read as a plain int and cast to InstanceID to form the key.
			using ( var r = T_SavedHero.LIST.Alloc( (InstanceID)tb.ToInt32("HeroIID") ) )
			{
				r.Initialize( tb );
			}
		}

		//=====================================================================
		//	SavedItem 
		//=====================================================================
		private static void Callback_SavedItem( string sheet_name, PropTable tb )
		{
			m_isLoad_SaveData = true;

			using ( var r = T_SavedItem.LIST.Alloc( tb.ToInt32("ItemRID") ) )
			{
				r.Initialize( tb );
			}
		}

		//=====================================================================
		//	SavedNPC 
		//=====================================================================
		private static void Callback_SavedNPC( string sheet_name, PropTable tb )
		{
			m_isLoad_SaveData = true;

			// NPC entries are keyed the same way, by casting the int "NpcIID" column to
			// InstanceID.
			using ( var r = T_SavedNPC.LIST.Alloc( (InstanceID)tb.ToInt32("NpcIID") ) )
			{
				r.Initialize( tb );
			}
		}

		//=====================================================================
		//	SavedRank 
		//=====================================================================
		private static void Callback_SavedRank( string sheet_name, PropTable tb )
		{
			m_isLoad_SaveData = true;

			// SavedRank and SavedOption both use a column named "Index", but they live in separate
			// lists, so equal Index values in the two sheets go to different lists.
			using ( var r = T_SavedRank.LIST.Alloc( tb.ToInt32("Index") ) )
			{
				r.Initialize( tb );
			}
		}

		//=====================================================================
		//	SavedOption 
		//=====================================================================
		private static void Callback_SavedOption( string sheet_name, PropTable tb )
		{
			m_isLoad_SaveData = true;

			using ( var r = T_SavedOption.LIST.Alloc( tb.ToInt32("Index") ) )
			{
				r.Initialize( tb );
			}
		}


		//===============================================================
		//	출력.
		//===============================================================
		public static void Print_SaveData()
		{
			// Output follows the same order the save methods use: heroes, items, NPCs, ranks,
			// options.
			foreach ( var r in T_SavedHero.LIST.ToArray() )
				Log.Message( r.ToString() );
			
			foreach ( var r in T_SavedItem.LIST.ToArray() )
				Log.Message( r.ToString() );
			
			foreach ( var r in T_SavedNPC.LIST.ToArray() )
				Log.Message( r.ToString() );
			
			foreach ( var r in T_SavedRank.LIST.ToArray() )
				Log.Message( r.ToString() );
			
			foreach ( var r in T_SavedOption.LIST.ToArray() )
				Log.Message( r.ToString() );
			
		}

		//===============================================================
		//	로드.
		//===============================================================
		public static bool Load_SaveData_XML( string file_path )
		{
			// All five sheet names are bound before ReadFile. Rows are added to whatever the lists
			// already hold, because nothing here clears them first.
			using ( var loader = new XmlReader() )
			{
				loader.RegisterCallback_Line( "SavedHero", Callback_SavedHero );
				loader.RegisterCallback_Line( "SavedItem", Callback_SavedItem );
				loader.RegisterCallback_Line( "SavedNPC", Callback_SavedNPC );
				loader.RegisterCallback_Line( "SavedRank", Callback_SavedRank );
				loader.RegisterCallback_Line( "SavedOption", Callback_SavedOption );
				
				return loader.ReadFile( file_path );
			}
		}

		//===============================================================
		//	언로드.
		//===============================================================
		public static void UnLoad_SaveData()
		{
			T_SavedHero.LIST.Clear();
			T_SavedItem.LIST.Clear();
			T_SavedNPC.LIST.Clear();
			T_SavedRank.LIST.Clear();
			T_SavedOption.LIST.Clear();
			
		}

		//===============================================================
		//	저장.
		//===============================================================
		public static void Save_SaveData_XML( string file_path )
		{
			using ( var saver = new XmlWriter() )
			{
				using ( var temp = new SavedHero() )
				{
					var tb   = temp.ToTable();
					// Every section in this save passes false as the header's last argument.
					var node = saver.Write_Header( tb, T_SavedHero.LIST.Count, false );

					foreach ( var r in T_SavedHero.LIST.ToArray() )
					{
						tb = r.ToTable();
						saver.Write_Contents( node, tb );
					}
				}
				
				using ( var temp = new SavedItem() )
				{
					var tb   = temp.ToTable();
					var node = saver.Write_Header( tb, T_SavedItem.LIST.Count, false );

					foreach ( var r in T_SavedItem.LIST.ToArray() )
					{
						tb = r.ToTable();
						saver.Write_Contents( node, tb );
					}
				}
				
				using ( var temp = new SavedNPC() )
				{
					var tb   = temp.ToTable();
					var node = saver.Write_Header( tb, T_SavedNPC.LIST.Count, false );

					foreach ( var r in T_SavedNPC.LIST.ToArray() )
					{
						tb = r.ToTable();
						saver.Write_Contents( node, tb );
					}
				}
				
				using ( var temp = new SavedRank() )
				{
					var tb   = temp.ToTable();
					var node = saver.Write_Header( tb, T_SavedRank.LIST.Count, false );

					foreach ( var r in T_SavedRank.LIST.ToArray() )
					{
						tb = r.ToTable();
						saver.Write_Contents( node, tb );
					}
				}
				
				using ( var temp = new SavedOption() )
				{
					var tb   = temp.ToTable();
					var node = saver.Write_Header( tb, T_SavedOption.LIST.Count, false );

					foreach ( var r in T_SavedOption.LIST.ToArray() )
					{
						tb = r.ToTable();
						saver.Write_Contents( node, tb );
					}
				}
				
				// The path is handed to Write_End only after all five sections have been added.
				saver.Write_End( file_path );
			}
		}

		//===============================================================
		//	로드.
		//===============================================================
		public static bool Load_SaveData_BIN( string file_path )
		{
			var reader = new BinReader();
			// A null table makes the method return false before a callback is set.
			using var table = BinTable.Create( file_path, BinTable.MODE.READ );

			if ( table == null )
				return false;
			
			reader.SetCallback( Callback_Read_SaveData_BIN );
			
			// The save-data callback does the type dispatch.
			return reader.ReadFile( table );
		}

		/// <summary>
		/// Stores each object under the key field that matches the XML key column: HeroIID,
		/// ItemRID, NpcIID or Index.
		/// </summary>
		private static bool Callback_Read_SaveData_BIN( Type type, BinTable tb )
		{
			m_isLoad_SaveData = true;

			if ( type == typeof( SavedHero ) )
			{
				var obj = new SavedHero( tb );
				T_SavedHero.LIST.Alloc( obj.HeroIID, obj );
				return true;
			}
			else if ( type == typeof( SavedItem ) )
			{
				var obj = new SavedItem( tb );
				T_SavedItem.LIST.Alloc( obj.ItemRID, obj );
				return true;
			}
			else if ( type == typeof( SavedNPC ) )
			{
				var obj = new SavedNPC( tb );
				T_SavedNPC.LIST.Alloc( obj.NpcIID, obj );
				return true;
			}
			else if ( type == typeof( SavedRank ) )
			{
				var obj = new SavedRank( tb );
				T_SavedRank.LIST.Alloc( obj.Index, obj );
				return true;
			}
			else if ( type == typeof( SavedOption ) )
			{
				var obj = new SavedOption( tb );
				T_SavedOption.LIST.Alloc( obj.Index, obj );
				return true;
			}
			 
			// An unrecognized type returns false, but the flag has already been set above.
			return false;
		}

		//===============================================================
		//	저장.
		//===============================================================
		public static bool Save_SaveData_BIN( string file_path )
		{
			// Opened in write mode. A null table returns false before anything is written.
			using var table = BinTable.Create( file_path, BinTable.MODE.WRITE );
			
			if ( table == null )
				return false;
			
			// An exception from any WriteTo call is logged and reported as false. Records written
			// before it are left as they are.
			try
			{
				foreach ( var r in T_SavedHero.LIST.ToArray() )
					r.WriteTo( table );
				
				foreach ( var r in T_SavedItem.LIST.ToArray() )
					r.WriteTo( table );
				
				foreach ( var r in T_SavedNPC.LIST.ToArray() )
					r.WriteTo( table );
				
				foreach ( var r in T_SavedRank.LIST.ToArray() )
					r.WriteTo( table );
				
				foreach ( var r in T_SavedOption.LIST.ToArray() )
					r.WriteTo( table );
				
				return true;
			}
			catch ( Exception ex )
			{
				Log.DebugMessage( ex );
				return false;
			}
		}

		//===============================================================
		// 프로그램 내에서 표 정보 입력
		//===============================================================
		public static void Load_SaveData()
		{
			isLoad_SaveData = true;

			// The seed hero is stored under key 1, and its HeroIID field is set to the same value,
			// so the key and the field agree as they do after a file load.
			using ( var r = T_SavedHero.LIST.Alloc( (InstanceID)1 ) )
			{
				r.HeroIID = (InstanceID)1;
				r.HeroRID = 1;
				r.Level = 1;
				r.Exp = 0;
				r.Pow = 50;
				r.Con = 50;
				r.Rag = 50;
				r.Stat = 10;
				r.Money = 1;
				r.Jewel = 0;
				r.Equiped = 0;
				r.Score = 0;
			}
			
		}
	}
}
