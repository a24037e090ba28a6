using System;
using System.IO;
using Arch;

namespace Tables
{
	//=====================================================================
	//	Arch tables example.
	//=====================================================================
	/// <summary>
	/// Loads the built-in client tables and the default save data, saves both as XML and binary
	/// into the folder given on the command line, unloads them, then loads each file back and
	/// prints its rows.
	/// Usage: dotnet run --project example/Tables -- OUTDIR
	/// </summary>
	public static class Program
	{
		public static int Main( string[] args )
		{
			if ( args.Length != 1 )
			{
				Console.Error.WriteLine( "usage: dotnet run --project example/Tables -- OUTDIR" );
				return 2;
			}

			var dir = args[0];
			Directory.CreateDirectory( dir );

			Log.SetCallback_Message( msg => Console.WriteLine( "  " + msg ) );
			Log.SetCallback_DebugMessage( msg => Console.WriteLine( "  debug: " + msg ) );

			var client_xml = Path.Combine( dir, "client.xml" );
			var client_bin = Path.Combine( dir, "client.bin" );
			var save_xml   = Path.Combine( dir, "save.xml" );
			var save_bin   = Path.Combine( dir, "save.bin" );

			TableData.Load_ClientObject();
			TableData.Load_SaveData();

			TableData.Save_ClientObject_XML( client_xml );
			var ok = TableData.Save_ClientObject_BIN( client_bin );
			TableData.Save_SaveData_XML( save_xml );
			ok &= TableData.Save_SaveData_BIN( save_bin );

			Console.WriteLine( "wrote " + client_xml + ", " + client_bin + ", " + save_xml + ", " + save_bin );

			TableData.UnLoad_ClientObject();
			TableData.UnLoad_SaveData();

			ok &= Show( client_xml, TableData.Load_ClientObject_XML, TableData.Print_ClientObject, TableData.UnLoad_ClientObject );
			ok &= Show( client_bin, TableData.Load_ClientObject_BIN, TableData.Print_ClientObject, TableData.UnLoad_ClientObject );
			ok &= Show( save_xml, TableData.Load_SaveData_XML, TableData.Print_SaveData, TableData.UnLoad_SaveData );
			ok &= Show( save_bin, TableData.Load_SaveData_BIN, TableData.Print_SaveData, TableData.UnLoad_SaveData );

			return ok ? 0 : 1;
		}

		// Loads one file into empty tables, prints what it gave, and empties them again.
		private static bool Show( string file_path, Func<string, bool> load, Action print, Action unload )
		{
			Console.WriteLine( "rows read back from " + file_path + ":" );

			var ok = load( file_path );
			print();
			unload();

			if ( false == ok )
				Console.WriteLine( "  load of " + file_path + " failed" );
			return ok;
		}
	}
}
