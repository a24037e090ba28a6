using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

/// <summary>
/// Runs the example host (Player.dll, built beside the tests) in a child process: the game keeps
/// its state in statics, so each run starts fresh. Returns what the host printed.
/// </summary>
static class PlayerRun
{
	public static string Run(string commands, params string[] args)
	{
		return Run(new Dictionary<string, string>(), commands, args);
	}

	// env: variables set for the child only (http_proxy for the web player).
	public static string Run(Dictionary<string, string> env, string commands, params string[] args)
	{
		var info = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet")
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			RedirectStandardError = true,
			UseShellExecute = false,
		};
		info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Player.dll"));
		foreach (var pair in env)
			info.Environment[pair.Key] = pair.Value;
		foreach (string arg in args)
			info.ArgumentList.Add(arg);
		using (Process player = Process.Start(info))
		{
			var error = player.StandardError.ReadToEndAsync();
			player.StandardInput.Write(commands + "\nquit\n");
			player.StandardInput.Close();
			string output = player.StandardOutput.ReadToEnd();
			player.WaitForExit();
			return output + error.Result;
		}
	}
}
