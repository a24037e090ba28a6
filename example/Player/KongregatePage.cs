using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// The web page's part for Kongregate (stands in for the page and its Kongregate API): answers the
/// game's initAPI with the signed-in user (a guest when none), keeps the login listener the game
/// registers and plays the login event, and prints the page functions the game calls.
/// </summary>
public static class KongregatePage
{
	static string ms_User;
	static string ms_LoginObject;
	static string ms_LoginMethod;

	public static void Install(string user)
	{
		ms_User = user ?? "0|Guest|";
		ms_LoginObject = null;
		Application.externalEval = Eval;
		Application.externalCall = Call;
	}

	// The user signs in on the page: the page's login event runs the listeners.
	public static void Login(string user)
	{
		ms_User = user;
		Host.Output.WriteLine("page: login " + user);
		if (ms_LoginObject != null)
			GameObject.Find(ms_LoginObject).SendMessage(ms_LoginMethod, user);
	}

	static void Eval(string script)
	{
		Match init = Regex.Match(script, @"initAPI\('([^']*)', '([^']*)'\)");
		if (init.Success)
		{
			Host.Output.WriteLine("page: initAPI " + init.Groups[1].Value + " -> " + ms_User);
			GameObject.Find(init.Groups[1].Value).SendMessage(init.Groups[2].Value, ms_User);
		}
		Match send = Regex.Match(script, @"SendMessage\('([^']*)', '([^']*)'");
		if (script.Contains("addEventListener('login'") && send.Success)
		{
			ms_LoginObject = send.Groups[1].Value;
			ms_LoginMethod = send.Groups[2].Value;
		}
	}

	static void Call(string function, object[] args)
	{
		Host.Output.WriteLine("page: " + function + "(" + string.Join(", ", args) + ")");
	}
}
