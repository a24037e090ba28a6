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
	public const string ToShop = "wait 4\nclick GUI_Intro_Start\nwait 0.5\n";

	// An iPhone data folder (seed 1) whose save holds the Wooden Mace, with each (old, new) pair of
	// text in the save replaced: the start of runs that need saved stats, experience or a best.
	public static string[] IPhone(params string[] replace)
	{
		string dir = Directory.CreateTempSubdirectory().FullName;
		string[] args = { "--platform", "IPhonePlayer", "--data", Path.Combine(dir, "app"), "--seed", "1" };
		Run(ToShop + "click GUI_Shop_Weapon\nclick GUI_Shop_Button\nclick GUI_Shop_Button\nwait 0.5\n", args);
		string text = File.ReadAllText(SaveFile(args));
		for (int i = 0; i + 1 < replace.Length; i += 2)
			text = text.Replace(replace[i], replace[i + 1]);
		File.WriteAllText(SaveFile(args), text);
		return args;
	}

	public static string SaveFile(string[] args)
	{
		return Path.Combine(Path.GetDirectoryName(args[3]), "Documents", "data.xml");
	}

	public static string Run(string commands, params string[] args)
	{
		return Run(new Dictionary<string, string>(), commands, args);
	}

	// env: variables set for the child only (https_proxy and SSL_CERT_FILE for the web player).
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
