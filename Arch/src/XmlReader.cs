using System;
using System.Collections.Generic;
using System.Xml;

namespace Arch
{
	//=====================================================================
	//	XmlReader.
	//=====================================================================
	/// <summary>
	/// Reads a file written by XmlWriter:
	///   &lt;Tables&gt;
	///     &lt;Sheet Name="DocLevel" Count="50"&gt;
	///       &lt;Column Name="Level" /&gt; ...
	///       &lt;Row Level="1" NextExp="30" /&gt; ...
	///     &lt;/Sheet&gt; ...
	///   &lt;/Tables&gt;
	/// Each Row of a sheet with a registered callback becomes one PropTable passed to it; sheets
	/// with no callback are skipped.
	/// </summary>
	public class XmlReader : IDisposable
	{
		private readonly Dictionary<string, Action<string, PropTable>> m_Callbacks = new Dictionary<string, Action<string, PropTable>>();

		public void RegisterCallback_Line( string sheet_name, Action<string, PropTable> callback )
		{
			m_Callbacks[sheet_name] = callback;
		}

		/// <summary>
		/// False, with the reason logged, when the file is missing, is not such a file, or a row
		/// callback throws; rows passed on before that stay where the callbacks put them.
		/// </summary>
		public bool ReadFile( string file_path )
		{
			try
			{
				var doc = new XmlDocument();
				doc.Load( file_path );

				if ( doc.DocumentElement.Name != "Tables" )
					throw new XmlException( "the root element is " + doc.DocumentElement.Name + ", not Tables" );

				foreach ( XmlElement sheet in doc.DocumentElement.GetElementsByTagName( "Sheet" ) )
				{
					var sheet_name = sheet.GetAttribute( "Name" );
					Action<string, PropTable> callback;

					if ( false == m_Callbacks.TryGetValue( sheet_name, out callback ) )
						continue;

					foreach ( XmlElement row in sheet.GetElementsByTagName( "Row" ) )
					{
						var tb = new PropTable( sheet_name );
						foreach ( XmlAttribute cell in row.Attributes )
							tb[cell.Name] = cell.Value;

						callback( sheet_name, tb );
					}
				}
				return true;
			}
			catch ( Exception ex )
			{
				Log.DebugMessage( "XmlReader: " + file_path + ": " + ex.Message );
				return false;
			}
		}

		public void Dispose()
		{
			m_Callbacks.Clear();
		}
	}
}
