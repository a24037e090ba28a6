// Stand-in for the game's web server (kongregate/user_info.php and kongregate/user_update.php).
// Listens on 127.0.0.1 only; each user's fields are kept in a JSON file. The game reaches it
// through https_proxy: it answers the CONNECT, then serves the request inside over TLS with a
// self-signed certificate for the game's host, made at each start and written as PEM beside the
// store (STORE.pem), which the player trusts through SSL_CERT_FILE.
// Usage: GameServer PORT STORE.json   (port 0 picks a free one; the first line printed gives it
// and the certificate's path)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;

static class Program
{
	// The fields in the order Kongregate.LoadData reads them.
	static readonly string[] Fields = { "kongregate_level", "kongregate_exp", "kongregate_inven",
		"kongregate_pow", "kongregate_con", "kongregate_rag", "kongregate_stat", "kongregate_coin",
		"kongregate_jewel", "kongregate_equip", "kongregate_score" };

	// The host the game's addresses name.
	const string Host = "game-server.example";

	static string storePath;
	static X509Certificate2 certificate;

	static void Main(string[] args)
	{
		storePath = args[1];
		CertificateRequest request = new CertificateRequest("CN=" + Host, ECDsa.Create(), HashAlgorithmName.SHA256);
		SubjectAlternativeNameBuilder names = new SubjectAlternativeNameBuilder();
		names.AddDnsName(Host);
		request.CertificateExtensions.Add(names.Build());
		certificate = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(30));
		string certPath = Path.ChangeExtension(storePath, ".pem");
		File.WriteAllText(certPath, certificate.ExportCertificatePem());
		TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
		listener.Start();
		Console.WriteLine("game server: http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/ store " + storePath + " certificate " + certPath);
		while (true)
		{
			using (TcpClient client = listener.AcceptTcpClient())
			{
				try
				{
					Serve(client.GetStream());
				}
				catch (Exception e) when (e is IOException || e is System.Security.Authentication.AuthenticationException)
				{
					// A client that left before its answer, or refused the certificate, does not stop the server.
					Console.WriteLine("game server: " + e.Message);
				}
			}
		}
	}

	static void Serve(Stream stream)
	{
		// Request line and headers.
		string head = string.Empty;
		while (!head.EndsWith("\r\n\r\n"))
		{
			int b = stream.ReadByte();
			if (b < 0)
			{
				return;
			}
			head += (char)b;
		}
		string[] lines = head.Split("\r\n");
		if (lines[0].StartsWith("CONNECT "))
		{
			stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n"));
			using (SslStream tls = new SslStream(stream))
			{
				tls.AuthenticateAsServer(certificate);
				Serve(tls);
			}
			return;
		}
		string path = new Uri(new Uri("http://localhost/"), lines[0].Split(' ')[1]).AbsolutePath;
		int length = 0;
		foreach (string line in lines)
		{
			if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
			{
				length = int.Parse(line.Substring(15).Trim());
			}
		}
		byte[] body = new byte[length];
		stream.ReadExactly(body);
		Dictionary<string, string> form = new Dictionary<string, string>();
		foreach (string pair in Encoding.ASCII.GetString(body).Split('&', StringSplitOptions.RemoveEmptyEntries))
		{
			string[] kv = pair.Split('=');
			form[WebUtility.UrlDecode(kv[0])] = kv.Length > 1 ? WebUtility.UrlDecode(kv[1]) : string.Empty;
		}

		string status = "200 OK";
		string answer = string.Empty;
		Dictionary<string, Dictionary<string, string>> store = File.Exists(storePath)
			? JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(storePath))
			: new Dictionary<string, Dictionary<string, string>>();
		form.TryGetValue("kongregate_user_id", out string user);
		if (path == "/kongregate/user_info.php")
		{
			if (user != null && store.TryGetValue(user, out Dictionary<string, string> stored))
			{
				List<string> values = new List<string>();
				foreach (string field in Fields)
				{
					values.Add(stored.TryGetValue(field, out string value) ? value : string.Empty);
				}
				answer = string.Join("|", values);
			}
		}
		else if (path == "/kongregate/user_update.php" && user != null)
		{
			if (!store.TryGetValue(user, out Dictionary<string, string> stored))
			{
				store[user] = stored = new Dictionary<string, string>();
			}
			foreach (string field in Fields)
			{
				if (form.TryGetValue(field, out string value))
				{
					stored[field] = value;
				}
			}
			File.WriteAllText(storePath, JsonSerializer.Serialize(store, new JsonSerializerOptions { WriteIndented = true }));
		}
		else
		{
			status = "404 Not Found";
		}
		Console.WriteLine("game server: " + path + " user " + user + " -> " + (status == "200 OK" ? "[" + answer + "]" : status));
		byte[] reply = Encoding.UTF8.GetBytes(answer);
		byte[] header = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: text/plain\r\nContent-Length: " + reply.Length + "\r\nConnection: close\r\n\r\n");
		stream.Write(header);
		stream.Write(reply);
	}
}
