using System;
using System.IO;

namespace Arch
{
	//=====================================================================
	//	BinTable.
	//=====================================================================
	/// <summary>
	/// A binary table file: a run of records, each the row class name (a string) followed by the
	/// row's fields, written with BinaryWriter (little-endian ints and floats, UTF-8 strings).
	/// READ takes the whole file into memory at Create; WRITE writes the file until Dispose.
	/// </summary>
	public class BinTable : IDisposable
	{
		public enum MODE
		{
			READ,
			WRITE,
		}

		private readonly Stream m_Stream;
		private readonly BinaryReader m_Reader;
		private readonly BinaryWriter m_Writer;

		private BinTable( string file_path, Stream stream )
		{
			FilePath = file_path;
			m_Stream = stream;
			m_Reader = new BinaryReader( stream );
			m_Writer = new BinaryWriter( stream );
		}

		/// <summary>Null, with the reason logged, when the file cannot be opened.</summary>
		public static BinTable Create( string file_path, MODE mode )
		{
			try
			{
				if ( mode == MODE.READ )
					return new BinTable( file_path, new MemoryStream( File.ReadAllBytes( file_path ) ) );

				return new BinTable( file_path, File.Create( file_path ) );
			}
			catch ( Exception ex )
			{
				Log.DebugMessage( "BinTable: " + file_path + ": " + ex.Message );
				return null;
			}
		}

		public string FilePath { get; private set; }

		public bool IsEnd { get { return m_Stream.Position >= m_Stream.Length; } }

		//===============================================================
		//	Write.
		//===============================================================
		/// <summary>Starts a record of the row class type.</summary>
		public void WriteType( Type type )
		{
			m_Writer.Write( type.Name );
		}

		public void Write( int value )
		{
			m_Writer.Write( value );
		}

		public void Write( float value )
		{
			m_Writer.Write( value );
		}

		public void Write( string value )
		{
			m_Writer.Write( value );
		}

		//===============================================================
		//	Read.
		//===============================================================
		/// <summary>The row class a record starts with; an unknown name throws InvalidDataException.</summary>
		public Type ReadType()
		{
			var name = m_Reader.ReadString();
			var type = typeof( BinTable ).Assembly.GetType( "Arch." + name, false );

			if ( type == null )
				throw new InvalidDataException( "unknown record type \"" + name + "\"" );
			return type;
		}

		public int ReadInt32()
		{
			return m_Reader.ReadInt32();
		}

		public float ReadSingle()
		{
			return m_Reader.ReadSingle();
		}

		public string ReadString()
		{
			return m_Reader.ReadString();
		}

		public void Dispose()
		{
			m_Stream.Dispose();
		}
	}
}
