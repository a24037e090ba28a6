/*
 * Runs the static Arch tables through their built-in data, XML and binary save and reload, and the
 * container's key rules. The constructor empties both table sets and sends every log message into
 * m_Log, so each test starts with no rows and can read what TableData printed. Dispose undoes both
 * and deletes the temp folder. The round-trip tests follow one order: load, take a row snapshot,
 * save, unload, reload, then compare the new snapshot with the first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Arch;
using Xunit;

// The Arch tables are static, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	//=====================================================================
	//	Arch: built-in tables, XML and binary load/save, and the container rules the game relies on.
	//=====================================================================
	public class ArchTests : IDisposable
	{
		/// <summary>
		/// A fresh folder name for each test (xUnit builds a new instance per test), so files
		/// written by one test never meet another's.
		/// </summary>
		private readonly string m_Dir = Path.Combine( Path.GetTempPath(), "arch-tests-" + Guid.NewGuid().ToString( "N" ) );
		/// <summary>
		/// Gathers both plain and debug messages; ClientRows and SaveRows clear it first, so it
		/// then holds only printed rows.
		/// </summary>
		private readonly List<string> m_Log = new List<string>();

		public ArchTests()
		{
			Directory.CreateDirectory( m_Dir );
			Log.SetCallback_Message( m_Log.Add );
			Log.SetCallback_DebugMessage( m_Log.Add );
			// The tables are static and outlive a test; without this unload, rows allocated by an
			// earlier test, such as the container tests below, would show up here.
			TableData.UnLoad_ClientObject();
			TableData.UnLoad_SaveData();
		}

		public void Dispose()
		{
			// Detaches m_Log so later logging does not keep filling this instance's list.
			Log.SetCallback_Message( null );
			Log.SetCallback_DebugMessage( null );
			TableData.UnLoad_ClientObject();
			TableData.UnLoad_SaveData();
			Directory.Delete( m_Dir, true );
		}

		private string FilePath( string name )
		{
			return Path.Combine( m_Dir, name );
		}

		// Every row of the client tables, as Print_ClientObject logs them.
		private List<string> ClientRows()
		{
			m_Log.Clear();
			TableData.Print_ClientObject();
			return new List<string>( m_Log );
		}

		/// <summary>
		/// Same snapshot as ClientRows, for the save tables.
		/// </summary>
		private List<string> SaveRows()
		{
			m_Log.Clear();
			TableData.Print_SaveData();
			return new List<string>( m_Log );
		}

		[Fact]
		public void BuiltInTables()
		{
			TableData.Load_ClientObject();

			// Pins the built-in data: any change to the tables changes these counts or sampled
			// fields.
			Assert.Equal( 50, T_DocLevel.LIST.Count );
			Assert.Equal( 13, T_DocItem.LIST.Count );
			Assert.Equal( 2, T_DocConsume.LIST.Count );
			Assert.Equal( 5, T_TYPE_WEAPON.LIST.Count );
			Assert.Equal( 3510, T_DocLevel.LIST[41].NextExp );
			// LIST is indexed by key, not position: with 13 rows, key 13 is still valid, and key 0
			// is absent (see Container_MissingKey_GivesNull).
			Assert.Equal( -30, T_DocItem.LIST[13].Con );
			Assert.Equal( E_TYPE_WEAPON.FISH, T_DocItem.LIST[9].WeaponType );
			Assert.Equal( 0.2f, T_DocConsume.LIST[1].Exp );
			// 70 matches 50 + 13 + 2 + 5, one logged line per row of the four tables counted
			// above.
			Assert.Equal( 70, ClientRows().Count );
		}

		[Fact]
		public void ClientTables_Xml_RoundTrip()
		{
			TableData.Load_ClientObject();
			var rows = ClientRows();

			TableData.Save_ClientObject_XML( FilePath( "client.xml" ) );
			TableData.UnLoad_ClientObject();
			// Proves the unload really emptied the table, so the final comparison cannot pass on
			// leftover rows.
			Assert.Equal( 0, T_DocItem.LIST.Count );

			Assert.True( TableData.Load_ClientObject_XML( FilePath( "client.xml" ) ) );
			Assert.Equal( rows, ClientRows() );
		}

		[Fact]
		public void ClientTables_Bin_RoundTrip()
		{
			TableData.Load_ClientObject();
			var rows = ClientRows();

			Assert.True( TableData.Save_ClientObject_BIN( FilePath( "client.bin" ) ) );
			TableData.UnLoad_ClientObject();
			Assert.Equal( 0, T_DocItem.LIST.Count );

			// Cleared by hand so the assert after the load shows that the binary load set the flag
			// itself.
			TableData.isLoad_ClientObject = false;
			Assert.True( TableData.Load_ClientObject_BIN( FilePath( "client.bin" ) ) );
			Assert.True( TableData.isLoad_ClientObject );
			Assert.Equal( rows, ClientRows() );
		}

		[Fact]
		public void SaveData_Xml_And_Bin_RoundTrips()
		{
			// A culture with a decimal comma: the files must not depend on it.
			var culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
			culture.NumberFormat.NumberDecimalSeparator = ",";
			var old = CultureInfo.CurrentCulture;
			// Changed only inside the try; the finally puts the old culture back so other tests
			// are unaffected.
			CultureInfo.CurrentCulture = culture;
			try
			{
				TableData.Load_SaveData();
				using ( var r = T_SavedHero.LIST.Alloc( (InstanceID)7 ) )
				{
					r.HeroIID = (InstanceID)7;
					r.Level = 41; r.Exp = 3000; r.Money = -5; r.Equiped = 13; r.Score = 1234;
				}
				T_SavedItem.LIST.Alloc( 13 ).ItemRID = 13;
				T_SavedNPC.LIST.Alloc( (InstanceID)3 ).NpcIID = (InstanceID)3;
				using ( var r = T_SavedRank.LIST.Alloc( 1 ) )
				{
					// The name needs escaping in XML and has leading and trailing spaces, a tab
					// and non-ASCII text; the last assert checks it survives the binary round trip
					// exactly.
					r.Index = 1; r.Name = " <Kim & \"Lee\">\t한글 "; r.Distance = 987;
				}
				using ( var r = T_SavedOption.LIST.Alloc( 1 ) )
				{
					// One third has no short decimal form, so the XML must write enough digits to
					// read back the same float, which the assert after the XML load checks.
					r.Index = 1; r.Music = 0.1f; r.Sound = 1f / 3f;
				}
				var rows = SaveRows();
				Assert.Equal( 6, rows.Count );

				TableData.Save_SaveData_XML( FilePath( "save.xml" ) );
				Assert.True( TableData.Save_SaveData_BIN( FilePath( "save.bin" ) ) );

				TableData.UnLoad_SaveData();
				Assert.True( TableData.Load_SaveData_XML( FilePath( "save.xml" ) ) );
				Assert.Equal( rows, SaveRows() );
				Assert.Equal( 1f / 3f, T_SavedOption.LIST[1].Sound );

				TableData.UnLoad_SaveData();
				TableData.isLoad_SaveData = false;
				Assert.True( TableData.Load_SaveData_BIN( FilePath( "save.bin" ) ) );
				Assert.True( TableData.isLoad_SaveData );
				Assert.Equal( rows, SaveRows() );
				Assert.Equal( " <Kim & \"Lee\">\t한글 ", T_SavedRank.LIST[1].Name );
			}
			finally
			{
				CultureInfo.CurrentCulture = old;
			}
		}

		[Fact]
		public void MissingOrMalformedFile_ReturnsFalse_AndLogs()
		{
			TableData.Load_ClientObject();
			TableData.Save_ClientObject_XML( FilePath( "good.xml" ) );
			Assert.True( TableData.Save_ClientObject_BIN( FilePath( "good.bin" ) ) );
			TableData.UnLoad_ClientObject();

			// Each file cut short in the middle of its rows.
			var xml = File.ReadAllBytes( FilePath( "good.xml" ) );
			File.WriteAllBytes( FilePath( "cut.xml" ), xml[..( xml.Length / 2 )] );
			var bin = File.ReadAllBytes( FilePath( "good.bin" ) );
			File.WriteAllBytes( FilePath( "cut.bin" ), bin[..( bin.Length - 3 )] );

			// Each loader is expected to return false and log on a missing file, not throw.
			var loads = new Func<string, bool>[] { TableData.Load_ClientObject_XML, TableData.Load_ClientObject_BIN, TableData.Load_SaveData_XML, TableData.Load_SaveData_BIN };
			foreach ( var load in loads )
			{
				m_Log.Clear();
				Assert.False( load( FilePath( "missing" ) ) );
				Assert.NotEmpty( m_Log );
			}

			m_Log.Clear();
			Assert.False( TableData.Load_ClientObject_XML( FilePath( "cut.xml" ) ) );
			// Assert.Single requires exactly one log line, and that line must name the bad file.
			Assert.Contains( "cut.xml", Assert.Single( m_Log ) );

			m_Log.Clear();
			Assert.False( TableData.Load_ClientObject_BIN( FilePath( "cut.bin" ) ) );
			Assert.Contains( "cut.bin", Assert.Single( m_Log ) );
		}

		[Fact]
		public void Container_MissingKey_GivesNull()
		{
			TableData.Load_ClientObject();

			// A missing key yields null from the indexer instead of throwing.
			Assert.Null( T_DocItem.LIST[0] );
			Assert.False( T_DocItem.LIST.Contains( 0 ) );
		}

		[Fact]
		public void Container_RepeatedAllocKey_KeepsOneRow()
		{
			// No load call: the constructor left the save tables empty, so this is the only row.
			var first = T_SavedItem.LIST.Alloc( 5 );
			first.ItemRID = 5;

			Assert.Same( first, T_SavedItem.LIST.Alloc( 5 ) );
			// Allocating an existing key returns the existing row; given a row, its values are
			// copied into that row (ItemRID becomes 6) rather than adding a second one.
			Assert.Same( first, T_SavedItem.LIST.Alloc( 5, new SavedItem { ItemRID = 6 } ) );
			Assert.Equal( 1, T_SavedItem.LIST.Count );
			Assert.Equal( 6, first.ItemRID );
		}

		[Fact]
		public void Container_KeepsInsertionOrder()
		{
			foreach ( var key in new[] { 30, 10, 20 } )
				T_SavedRank.LIST.Alloc( key ).Index = key;

			// ElementAt is positional, so index 1 is the second key inserted, 10. ToArray keeps
			// insertion order too, not key order.
			Assert.Equal( 10, T_SavedRank.LIST.ElementAt( 1 ).Index );
			Assert.Equal( new[] { 30, 10, 20 }, Array.ConvertAll( T_SavedRank.LIST.ToArray(), r => r.Index ) );
		}
	}
}
