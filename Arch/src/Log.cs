/*
 * Forwards messages to host callbacks kept in two static fields. Until a setter is called, or
 * after a setter is given null, every call returns without output.
 */
using System;

namespace Arch
{
	//=====================================================================
	//	Log.
	//=====================================================================
	/// <summary>
	/// Hands Arch's messages to the host. With no callback set a message goes nowhere.
	/// </summary>
	public static class Log
	{
		private static Action<string> ms_Message = null;
		private static Action<string> ms_DebugMessage = null;

		public static void SetCallback_Message( Action<string> callback )
		{
			ms_Message = callback;
		}

		public static void SetCallback_DebugMessage( Action<string> callback )
		{
			ms_DebugMessage = callback;
		}

		public static void Message( string msg )
		{
			if ( ms_Message != null )
				ms_Message( msg );
		}

		/// <summary>
		/// Convert.ToString gives an empty string for null, so a null object still reaches the
		/// callback.
		/// </summary>
		public static void DebugMessage( object obj )
		{
			if ( ms_DebugMessage != null )
				ms_DebugMessage( Convert.ToString( obj ) );
		}

		/// <summary>
		/// Picked over the object overload for any Exception, and puts the exception's type name
		/// before its message.
		/// </summary>
		public static void DebugMessage( Exception ex )
		{
			if ( ms_DebugMessage != null )
				ms_DebugMessage( ex.GetType().Name + ": " + ex.Message );
		}
	}
}
