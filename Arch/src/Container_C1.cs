using System;
using System.Collections.Generic;

namespace Arch
{
	//=====================================================================
	//	IRow.
	//=====================================================================
	/// <summary>
	/// What a table's row class gives its container: its fields as a PropTable and back.
	/// </summary>
	public interface IRow
	{
		void Initialize( PropTable tb );
		PropTable ToTable();
	}

	//=====================================================================
	//	Container_C1.
	//=====================================================================
	/// <summary>
	/// A table: rows of type T (derived from the row class D) under keys K, kept in the order
	/// they were first added.
	/// </summary>
	public class Container_C1<T, D, K> where T : class, D, new() where D : class, IRow
	{
		private readonly Dictionary<K, T> m_Rows = new Dictionary<K, T>();
		private readonly List<T> m_Order = new List<T>();

		public int Count { get { return m_Order.Count; } }

		/// <summary>The row under key, or null when there is none.</summary>
		public T this[ K key ]
		{
			get
			{
				T r;
				return m_Rows.TryGetValue( key, out r ) ? r : null;
			}
		}

		/// <summary>The row under key; a new empty row is added at the end when there is none.</summary>
		public T Alloc( K key )
		{
			T r;
			if ( false == m_Rows.TryGetValue( key, out r ) )
			{
				r = new T();
				m_Rows.Add( key, r );
				m_Order.Add( r );
			}
			return r;
		}

		/// <summary>Alloc( key ), with every field then copied from obj.</summary>
		public T Alloc( K key, D obj )
		{
			var r = Alloc( key );
			r.Initialize( obj.ToTable() );
			return r;
		}

		public bool Contains( K key )
		{
			return m_Rows.ContainsKey( key );
		}

		/// <summary>The row at index in insertion order.</summary>
		public T ElementAt( int index )
		{
			return m_Order[index];
		}

		/// <summary>A copy of the rows in insertion order.</summary>
		public T[] ToArray()
		{
			return m_Order.ToArray();
		}

		public void Clear()
		{
			m_Rows.Clear();
			m_Order.Clear();
		}
	}
}
