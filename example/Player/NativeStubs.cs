using System;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// Maps the game's "__Internal" imports (GameCenter.cs, the iOS plugin) to the Game Center
/// stand-in, stubs/GameCenter, which the build compiles beside Player.dll as libGameCenter.so.
/// </summary>
public static class NativeStubs
{
	public static void Install()
	{
		NativeLibrary.SetDllImportResolver(typeof(GameCenter).Assembly, (name, assembly, path) =>
			name == "__Internal" ? NativeLibrary.Load(Path.Combine(AppContext.BaseDirectory, "libGameCenter.so")) : IntPtr.Zero);
	}
}
