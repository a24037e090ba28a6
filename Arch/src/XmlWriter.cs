using System;
using System.Xml;

namespace Arch
{
	//=====================================================================
	//	XmlWriter.
	//=====================================================================
	/// <summary>
	/// Builds the document XmlReader reads, in memory; Write_End is the only disk write.
	/// </summary>
	public class XmlWriter : IDisposable
	{
		private XmlDocument m_Doc = new XmlDocument();

		public XmlWriter()
		{
			m_Doc.AppendChild( m_Doc.CreateXmlDeclaration( "1.0", "utf-8", null ) );
			m_Doc.AppendChild( m_Doc.CreateElement( "Tables" ) );
		}

		/// <summary>
		/// Adds a sheet named after table with its column names and the row count, and returns it
		/// for Write_Contents. last is not needed by this format.
		/// </summary>
		public XmlElement Write_Header( PropTable table, int count, bool last )
		{
			var sheet = m_Doc.CreateElement( "Sheet" );
			sheet.SetAttribute( "Name", table.Name );
			sheet.SetAttribute( "Count", count.ToString( System.Globalization.CultureInfo.InvariantCulture ) );

			foreach ( var column in table.Columns )
			{
				var node = m_Doc.CreateElement( "Column" );
				node.SetAttribute( "Name", column );
				sheet.AppendChild( node );
			}

			m_Doc.DocumentElement.AppendChild( sheet );
			return sheet;
		}

		/// <summary>Adds one Row to the sheet, one attribute per column.</summary>
		public void Write_Contents( XmlElement sheet, PropTable table )
		{
			var row = m_Doc.CreateElement( "Row" );
			foreach ( var column in table.Columns )
				row.SetAttribute( column, table[column] );

			sheet.AppendChild( row );
		}

		public void Write_End( string file_path )
		{
			m_Doc.Save( file_path );
		}

		public void Dispose()
		{
			m_Doc = null;
		}
	}
}
