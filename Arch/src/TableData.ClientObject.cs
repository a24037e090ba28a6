/*
 * Fills, empties, prints and persists four static lookup lists: T_DocLevel, T_DocItem,
 * T_DocConsume and T_TYPE_WEAPON. Data comes from an XML file, a binary file, or constants set in
 * code. XML loading binds one row callback to each sheet name, and each callback stores the row
 * under the value of its key column. Binary loading sends every record through one callback that
 * picks the list by the record's type. Both save paths, and the print method, walk the lists in
 * the same fixed order: DocLevel, DocItem, DocConsume, TYPE_WEAPON.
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
		/// Set to true by every row callback, by the binary record callback and by
		/// Load_ClientObject. UnLoad_ClientObject leaves it as it is, so true means a load has run
		/// at some point, not that the lists still hold entries.
		/// </summary>
		public static bool isLoad_ClientObject
		{
			get { return m_isLoad_ClientObject; }
			set { m_isLoad_ClientObject = value; }
		}

		/// <summary>
		/// Backing store for isLoad_ClientObject; starts false until the first row, record or seed
		/// is handled.
		/// </summary>
		private static bool m_isLoad_ClientObject = false;

		//=====================================================================
		//	DocLevel 
		//=====================================================================
		private static void Callback_DocLevel( string sheet_name, PropTable tb )
		{
			// The flag is raised before the key column is even read, so it turns true as soon as
			// one row of this sheet reaches the callback.
			isLoad_ClientObject = true;

			// The "Level" column gives the key the entry is allocated under, and Initialize then
			// fills the entry from the same row. The using block disposes the handle Alloc
			// returned once the entry is filled.
			using ( var r = T_DocLevel.LIST.Alloc( tb.ToInt32("Level") ) )
			{
				r.Initialize( tb );
			}
		}

		//=====================================================================
		//	DocItem 
		//=====================================================================
		private static void Callback_DocItem( string sheet_name, PropTable tb )
		{
			isLoad_ClientObject = true;

			// Items are keyed by the "ItemRID" column, read as a plain int with no cast.
			using ( var r = T_DocItem.LIST.Alloc( tb.ToInt32("ItemRID") ) )
			{
				r.Initialize( tb );
			}
		}

		//=====================================================================
		//	DocConsume 
		//=====================================================================
		private static void Callback_DocConsume( string sheet_name, PropTable tb )
		{
			isLoad_ClientObject = true;

			// Consumables are keyed by the "ConsumeRID" column.
			using ( var r = T_DocConsume.LIST.Alloc( tb.ToInt32("ConsumeRID") ) )
			{
				r.Initialize( tb );
			}
		}

		//=====================================================================
		//	TYPE_WEAPON 
		//=====================================================================
		private static void Callback_TYPE_WEAPON( string sheet_name, PropTable tb )
		{
			isLoad_ClientObject = true;

			// The "ID" column is read as an int and cast to E_TYPE_WEAPON, so the sheet stores the
			// enum's numeric value. C# accepts this cast even for a number that has no named
			// member.
			using ( var r = T_TYPE_WEAPON.LIST.Alloc( (E_TYPE_WEAPON)tb.ToInt32("ID") ) )
			{
				r.Initialize( tb );
			}
		}


		//===============================================================
		//	출력.
		//===============================================================
		public static void Print_ClientObject()
		{
			// Each list is copied with ToArray before it is iterated, and entries are logged one
			// per line through their ToString.
			foreach ( var r in T_DocLevel.LIST.ToArray() )
				Log.Message( r.ToString() );
			
			foreach ( var r in T_DocItem.LIST.ToArray() )
				Log.Message( r.ToString() );
			
			foreach ( var r in T_DocConsume.LIST.ToArray() )
				Log.Message( r.ToString() );
			
			foreach ( var r in T_TYPE_WEAPON.LIST.ToArray() )
				Log.Message( r.ToString() );
			
		}

		//===============================================================
		//	로드.
		//===============================================================
		public static bool Load_ClientObject_XML( string file_path )
		{
			// All four sheet names must be registered before ReadFile runs, because these
			// callbacks are what store the rows.
			using ( var loader = new XmlReader() )
			{
				loader.RegisterCallback_Line( "DocLevel", Callback_DocLevel );
				loader.RegisterCallback_Line( "DocItem", Callback_DocItem );
				loader.RegisterCallback_Line( "DocConsume", Callback_DocConsume );
				loader.RegisterCallback_Line( "TYPE_WEAPON", Callback_TYPE_WEAPON );
				
				// Returns ReadFile's own result. Nothing here clears the lists first, so call
				// UnLoad_ClientObject beforehand if the file should replace what is already
				// loaded.
				return loader.ReadFile( file_path );
			}
		}

		//===============================================================
		//	언로드.
		//===============================================================
		public static void UnLoad_ClientObject()
		{
			// Empties the same four lists the loaders fill, in the same order.
			T_DocLevel.LIST.Clear();
			T_DocItem.LIST.Clear();
			T_DocConsume.LIST.Clear();
			T_TYPE_WEAPON.LIST.Clear();
			
		}

		//===============================================================
		//	저장.
		//===============================================================
		public static void Save_ClientObject_XML( string file_path )
		{
			using ( var saver = new XmlWriter() )
			{
				// A blank default instance is built only to supply the column layout for the
				// section header. The header is therefore written even when the list is empty, and
				// the count passed with it is then 0.
				using ( var temp = new DocLevel() )
				{
					var tb   = temp.ToTable();
					// The returned node is the parent each record of this section is written
					// under. The last argument is false here and for DocItem and DocConsume.
					var node = saver.Write_Header( tb, T_DocLevel.LIST.Count, false );

					foreach ( var r in T_DocLevel.LIST.ToArray() )
					{
						// Each record is turned into its own table and appended under the section
						// node, reusing the tb variable that held the header layout.
						tb = r.ToTable();
						saver.Write_Contents( node, tb );
					}
				}
				
				using ( var temp = new DocItem() )
				{
					var tb   = temp.ToTable();
					var node = saver.Write_Header( tb, T_DocItem.LIST.Count, false );

					foreach ( var r in T_DocItem.LIST.ToArray() )
					{
						tb = r.ToTable();
						saver.Write_Contents( node, tb );
					}
				}
				
				using ( var temp = new DocConsume() )
				{
					var tb   = temp.ToTable();
					var node = saver.Write_Header( tb, T_DocConsume.LIST.Count, false );

					foreach ( var r in T_DocConsume.LIST.ToArray() )
					{
						tb = r.ToTable();
						saver.Write_Contents( node, tb );
					}
				}
				
				using ( var temp = new TYPE_WEAPON() )
				{
					var tb   = temp.ToTable();
					// Only this last section, TYPE_WEAPON, passes true as the header's final
					// argument.
					var node = saver.Write_Header( tb, T_TYPE_WEAPON.LIST.Count, true );

					foreach ( var r in T_TYPE_WEAPON.LIST.ToArray() )
					{
						tb = r.ToTable();
						saver.Write_Contents( node, tb );
					}
				}
				
				// Write_End receives the file path only after all four sections have been added to
				// the writer.
				saver.Write_End( file_path );
			}
		}

		//===============================================================
		//	로드.
		//===============================================================
		public static bool Load_ClientObject_BIN( string file_path )
		{
			var reader = new BinReader();
			// A using declaration, so the table is disposed when the method returns. A null result
			// is allowed by using, and the method then returns false before the reader is used.
			using var table = BinTable.Create( file_path, BinTable.MODE.READ );

			if ( table == null )
				return false;
			
			// The reader gets one callback for every record type; it is
			// Callback_Read_ClientObject_BIN that routes each record to its list.
			reader.SetCallback( Callback_Read_ClientObject_BIN );
			
			return reader.ReadFile( table );
		}

		/// <summary>
		/// Builds an object of the given type from tb with that type's constructor, and stores it
		/// under the object's own key field: Level, ItemRID, ConsumeRID or ID. Returns true when
		/// the type was one of the four.
		/// </summary>
		private static bool Callback_Read_ClientObject_BIN( Type type, BinTable tb )
		{
			// Set before the type is checked, so even a record of an unrecognized type raises the
			// flag.
			isLoad_ClientObject = true;

			if ( type == typeof( DocLevel ) )
			{
				var obj = new DocLevel( tb );
				// Unlike the XML path, the object is built first and handed to the two-argument
				// Alloc. The key is taken from the parsed object, not read from a separate column.
				T_DocLevel.LIST.Alloc( obj.Level, obj );
				return true;
			}
			else if ( type == typeof( DocItem ) )
			{
				var obj = new DocItem( tb );
				T_DocItem.LIST.Alloc( obj.ItemRID, obj );
				return true;
			}
			else if ( type == typeof( DocConsume ) )
			{
				var obj = new DocConsume( tb );
				T_DocConsume.LIST.Alloc( obj.ConsumeRID, obj );
				return true;
			}
			else if ( type == typeof( TYPE_WEAPON ) )
			{
				var obj = new TYPE_WEAPON( tb );
				T_TYPE_WEAPON.LIST.Alloc( obj.ID, obj );
				return true;
			}
			 
			// A type not in this list returns false, which is what ReadFile sees for that
			// record.
			return false;
		}

		//===============================================================
		//	저장.
		//===============================================================
		public static bool Save_ClientObject_BIN( string file_path )
		{
			// Opened in write mode. A null table returns false before any record is written.
			using var table = BinTable.Create( file_path, BinTable.MODE.WRITE );
			
			if ( table == null )
				return false;
			
			// Any exception thrown by a WriteTo call is logged and turned into false. This method
			// does nothing to remove records already written before the failure.
			try
			{
				// The write order matches the XML save: all DocLevel records first, then DocItem,
				// DocConsume and TYPE_WEAPON.
				foreach ( var r in T_DocLevel.LIST.ToArray() )
					r.WriteTo( table );
				
				foreach ( var r in T_DocItem.LIST.ToArray() )
					r.WriteTo( table );
				
				foreach ( var r in T_DocConsume.LIST.ToArray() )
					r.WriteTo( table );
				
				foreach ( var r in T_TYPE_WEAPON.LIST.ToArray() )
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
		public static void Load_ClientObject()
		{
			// Seeds the lists from constants instead of a file, raising the flag first. Every
			// entry is stored under a key equal to its own key field, just as the file loaders do.
			isLoad_ClientObject = true;

			// NextExp for levels 1 to 50 rises in five bands of ten levels. It steps by 20 from 30
			// at level 1 to 210 at level 10, then by 40 up to 610 at level 20, by 80 up to 1410 at
			// 30, by 160 up to 3010 at 40, and by 500 up to 8010 at 50.
			using ( var r = T_DocLevel.LIST.Alloc(1) )
			{
				r.Level = 1;
				r.NextExp = 30;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(2) )
			{
				r.Level = 2;
				r.NextExp = 50;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(3) )
			{
				r.Level = 3;
				r.NextExp = 70;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(4) )
			{
				r.Level = 4;
				r.NextExp = 90;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(5) )
			{
				r.Level = 5;
				r.NextExp = 110;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(6) )
			{
				r.Level = 6;
				r.NextExp = 130;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(7) )
			{
				r.Level = 7;
				r.NextExp = 150;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(8) )
			{
				r.Level = 8;
				r.NextExp = 170;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(9) )
			{
				r.Level = 9;
				r.NextExp = 190;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(10) )
			{
				r.Level = 10;
				r.NextExp = 210;
			}
			
			// The second band starts here: 210 + 40 = 250.
			using ( var r = T_DocLevel.LIST.Alloc(11) )
			{
				r.Level = 11;
				r.NextExp = 250;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(12) )
			{
				r.Level = 12;
				r.NextExp = 290;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(13) )
			{
				r.Level = 13;
				r.NextExp = 330;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(14) )
			{
				r.Level = 14;
				r.NextExp = 370;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(15) )
			{
				r.Level = 15;
				r.NextExp = 410;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(16) )
			{
				r.Level = 16;
				r.NextExp = 450;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(17) )
			{
				r.Level = 17;
				r.NextExp = 490;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(18) )
			{
				r.Level = 18;
				r.NextExp = 530;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(19) )
			{
				r.Level = 19;
				r.NextExp = 570;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(20) )
			{
				r.Level = 20;
				r.NextExp = 610;
			}
			
			// The third band starts here: 610 + 80 = 690.
			using ( var r = T_DocLevel.LIST.Alloc(21) )
			{
				r.Level = 21;
				r.NextExp = 690;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(22) )
			{
				r.Level = 22;
				r.NextExp = 770;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(23) )
			{
				r.Level = 23;
				r.NextExp = 850;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(24) )
			{
				r.Level = 24;
				r.NextExp = 930;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(25) )
			{
				r.Level = 25;
				r.NextExp = 1010;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(26) )
			{
				r.Level = 26;
				r.NextExp = 1090;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(27) )
			{
				r.Level = 27;
				r.NextExp = 1170;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(28) )
			{
				r.Level = 28;
				r.NextExp = 1250;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(29) )
			{
				r.Level = 29;
				r.NextExp = 1330;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(30) )
			{
				r.Level = 30;
				r.NextExp = 1410;
			}
			
			// The fourth band starts here: 1410 + 160 = 1570.
			using ( var r = T_DocLevel.LIST.Alloc(31) )
			{
				r.Level = 31;
				r.NextExp = 1570;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(32) )
			{
				r.Level = 32;
				r.NextExp = 1730;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(33) )
			{
				r.Level = 33;
				r.NextExp = 1890;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(34) )
			{
				r.Level = 34;
				r.NextExp = 2050;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(35) )
			{
				r.Level = 35;
				r.NextExp = 2210;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(36) )
			{
				r.Level = 36;
				r.NextExp = 2370;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(37) )
			{
				r.Level = 37;
				r.NextExp = 2530;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(38) )
			{
				r.Level = 38;
				r.NextExp = 2690;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(39) )
			{
				r.Level = 39;
				r.NextExp = 2850;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(40) )
			{
				r.Level = 40;
				r.NextExp = 3010;
			}
			
			// The fifth band starts here: 3010 + 500 = 3510.
			using ( var r = T_DocLevel.LIST.Alloc(41) )
			{
				r.Level = 41;
				r.NextExp = 3510;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(42) )
			{
				r.Level = 42;
				r.NextExp = 4010;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(43) )
			{
				r.Level = 43;
				r.NextExp = 4510;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(44) )
			{
				r.Level = 44;
				r.NextExp = 5010;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(45) )
			{
				r.Level = 45;
				r.NextExp = 5510;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(46) )
			{
				r.Level = 46;
				r.NextExp = 6010;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(47) )
			{
				r.Level = 47;
				r.NextExp = 6510;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(48) )
			{
				r.Level = 48;
				r.NextExp = 7010;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(49) )
			{
				r.Level = 49;
				r.NextExp = 7510;
			}
			
			using ( var r = T_DocLevel.LIST.Alloc(50) )
			{
				r.Level = 50;
				r.NextExp = 8010;
			}
			
			// Items 1 to 13 all use "icon_000". Their Gold prices rise strictly with ItemRID, from
			// 0 for item 1 to 299999 for item 13.
			using ( var r = T_DocItem.LIST.Alloc(1) )
			{
				r.ItemRID = 1;
				// WeaponType is one of WOOD to FISH; each must match a TYPE_WEAPON key added at
				// the end of this method.
				r.WeaponType = E_TYPE_WEAPON.WOOD;
				r.Icon = "icon_000";
				r.Gold = 0;
				r.Power = 0;
				r.Con = 0;
				r.Rag = 0;
				r.Name.KOR = "Wooden Mace";
				r.Name.ENG = "";
				r.Name.CHN = "";
			}
			
			using ( var r = T_DocItem.LIST.Alloc(2) )
			{
				r.ItemRID = 2;
				r.WeaponType = E_TYPE_WEAPON.WOOD;
				r.Icon = "icon_000";
				// Item 2 costs 2000 Gold and adds 10 Power over item 1, which has all stats at 0.
				r.Gold = 2000;
				r.Power = 10;
				r.Con = 0;
				r.Rag = 0;
				r.Name.KOR = "Mace";
				r.Name.ENG = "";
				r.Name.CHN = "";
			}
			
			using ( var r = T_DocItem.LIST.Alloc(3) )
			{
				r.ItemRID = 3;
				r.WeaponType = E_TYPE_WEAPON.WOOD;
				r.Icon = "icon_000";
				r.Gold = 8000;
				r.Power = 10;
				r.Con = 30;
				r.Rag = 5;
				r.Name.KOR = "Enhanced Mace";
				r.Name.ENG = "";
				r.Name.CHN = "";
			}
			
			using ( var r = T_DocItem.LIST.Alloc(4) )
			{
				r.ItemRID = 4;
				r.WeaponType = E_TYPE_WEAPON.HAMMER;
				r.Icon = "icon_000";
				r.Gold = 12000;
				r.Power = 20;
				r.Con = 25;
				r.Rag = 10;
				r.Name.KOR = "Wooden Hammer";
				r.Name.ENG = "";
				r.Name.CHN = "";
			}
			
			using ( var r = T_DocItem.LIST.Alloc(5) )
			{
				r.ItemRID = 5;
				r.WeaponType = E_TYPE_WEAPON.HAMMER;
				r.Icon = "icon_000";
				r.Gold = 20000;
				r.Power = 30;
				r.Con = 20;
				r.Rag = 25;
				r.Name.KOR = "Hammer";
				r.Name.ENG = "";
				r.Name.CHN = "";
			}
			
			using ( var r = T_DocItem.LIST.Alloc(6) )
			{
				r.ItemRID = 6;
				r.WeaponType = E_TYPE_WEAPON.HAMMER;
				r.Icon = "icon_000";
				r.Gold = 28000;
				r.Power = 20;
				r.Con = 30;
				r.Rag = 40;
				r.Name.KOR = "Steel Hammer";
				r.Name.ENG = "";
				r.Name.CHN = "";
			}
			
			using ( var r = T_DocItem.LIST.Alloc(7) )
			{
				r.ItemRID = 7;
				r.WeaponType = E_TYPE_WEAPON.PIPE;
				r.Icon = "icon_000";
				r.Gold = 35900;
				r.Power = 30;
				r.Con = 40;
				r.Rag = 60;
				r.Name.KOR = "Spiked Bat";
				r.Name.ENG = "";
				r.Name.CHN = "";
			}
			
			using ( var r = T_DocItem.LIST.Alloc(8) )
			{
				r.ItemRID = 8;
				r.WeaponType = E_TYPE_WEAPON.PIPE;
				r.Icon = "icon_000";
				r.Gold = 48000;
				r.Power = 50;
				r.Con = 40;
				r.Rag = 50;
				r.Name.KOR = "Monkey Spanner";
				r.Name.ENG = "";
				r.Name.CHN = "";
			}
			
			using ( var r = T_DocItem.LIST.Alloc(9) )
			{
				r.ItemRID = 9;
				// Item 9 is the only FISH entry, and items 10 to 13 go back to PIPE, so WeaponType
				// does not follow ItemRID order.
				r.WeaponType = E_TYPE_WEAPON.FISH;
				r.Icon = "icon_000";
				r.Gold = 69900;
				r.Power = 40;
				r.Con = 10;
				r.Rag = 100;
				r.Name.KOR = "Iced Tuna";
				r.Name.ENG = "";
				r.Name.CHN = "";
			}
			
			using ( var r = T_DocItem.LIST.Alloc(10) )
			{
				r.ItemRID = 10;
				r.WeaponType = E_TYPE_WEAPON.PIPE;
				r.Icon = "icon_000";
				r.Gold = 100000;
				r.Power = 60;
				r.Con = 30;
				r.Rag = 75;
				r.Name.KOR = "God's Mace";
				r.Name.ENG = "";
				r.Name.CHN = "";
			}
			
			using ( var r = T_DocItem.LIST.Alloc(11) )
			{
				r.ItemRID = 11;
				r.WeaponType = E_TYPE_WEAPON.PIPE;
				r.Icon = "icon_000";
				r.Gold = 140000;
				r.Power = 80;
				r.Con = 0;
				r.Rag = 100;
				r.Name.KOR = "Chicken Drumstick";
				r.Name.ENG = "";
				r.Name.CHN = "";
			}
			
			using ( var r = T_DocItem.LIST.Alloc(12) )
			{
				r.ItemRID = 12;
				r.WeaponType = E_TYPE_WEAPON.PIPE;
				r.Icon = "icon_000";
				r.Gold = 199999;
				r.Power = 70;
				r.Con = 70;
				r.Rag = 70;
				r.Name.KOR = "Nightstick";
				r.Name.ENG = "";
				r.Name.CHN = "";
			}
			
			using ( var r = T_DocItem.LIST.Alloc(13) )
			{
				r.ItemRID = 13;
				r.WeaponType = E_TYPE_WEAPON.PIPE;
				r.Icon = "icon_000";
				r.Gold = 299999;
				r.Power = 100;
				// Con may be negative. Item 13 pairs -30 Con with the highest Rag of any item,
				// 150.
				r.Con = -30;
				r.Rag = 150;
				r.Name.KOR = "God's Hand";
				r.Name.ENG = "";
				r.Name.CHN = "";
			}
			
			// Consumables are keyed by ConsumeRID, and each has a Gold price and an Exp value.
			using ( var r = T_DocConsume.LIST.Alloc(1) )
			{
				r.ConsumeRID = 1;
				r.Icon = "icon_000";
				r.Gold = 100;
				// Exp is stored as a fraction: 0.2f for the entry named EXP+20% and 0.3f for
				// EXP+30%.
				r.Exp = 0.2f;
				r.Name.KOR = "EXP+20% ";
				r.Name.ENG = "";
				r.Name.CHN = "";
			}
			
			using ( var r = T_DocConsume.LIST.Alloc(2) )
			{
				r.ConsumeRID = 2;
				r.Icon = "icon_000";
				r.Gold = 200;
				r.Exp = 0.3f;
				r.Name.KOR = "EXP+30% ";
				r.Name.ENG = "";
				r.Name.CHN = "";
			}
			
			// Weapon types NONE to FISH are added with empty descriptions; items here only use WOOD
			// to FISH.
			using ( var r = T_TYPE_WEAPON.LIST.Alloc(E_TYPE_WEAPON.NONE) )
			{
				// The ID field is set to the same enum value used as the Alloc key.
				r.ID = E_TYPE_WEAPON.NONE;
				r.Desc.KOR = "";
				r.Desc.ENG = "";
				r.Desc.CHN = "";
			}
			
			using ( var r = T_TYPE_WEAPON.LIST.Alloc(E_TYPE_WEAPON.WOOD) )
			{
				r.ID = E_TYPE_WEAPON.WOOD;
				r.Desc.KOR = "";
				r.Desc.ENG = "";
				r.Desc.CHN = "";
			}
			
			using ( var r = T_TYPE_WEAPON.LIST.Alloc(E_TYPE_WEAPON.PIPE) )
			{
				r.ID = E_TYPE_WEAPON.PIPE;
				r.Desc.KOR = "";
				r.Desc.ENG = "";
				r.Desc.CHN = "";
			}
			
			using ( var r = T_TYPE_WEAPON.LIST.Alloc(E_TYPE_WEAPON.HAMMER) )
			{
				r.ID = E_TYPE_WEAPON.HAMMER;
				r.Desc.KOR = "";
				r.Desc.ENG = "";
				r.Desc.CHN = "";
			}
			
			using ( var r = T_TYPE_WEAPON.LIST.Alloc(E_TYPE_WEAPON.FISH) )
			{
				r.ID = E_TYPE_WEAPON.FISH;
				r.Desc.KOR = "";
				r.Desc.ENG = "";
				r.Desc.CHN = "";
			}
			
		}
	}
}
