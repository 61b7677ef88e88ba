// The game server's stand-in (ranking and time), on this machine. Requests come through an HTTP
// proxy setting, so the host name in the URL is made up: answers go by path only. Users are kept
// in memory, ranked by gold; the nickname is the key. Form fields are url-encoded POST bodies.
//   /games/get_current_time.php                          -> Unix time in seconds
//   /games/join.php          hometown, nickname, gold    -> "success" | "exsist"
//   /games/update_record.php nickname, gold              -> "success" | "fail" (unknown nickname)
//   /games/update_nationality.php nickname, hometown     -> "success" | "fail"
//   /games/get_ranking.php   nickname                    -> lines "rank|hometown|nickname|gold": the
//       caller's own row first ("-||nickname|0" when unknown), then the top 100 by gold
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

public class RankServer {

	class User { public string nickname, hometown; public int gold; }

	readonly List<User> users = new List<User>();
	HttpListener listener;

	public void Start(int port) {
		listener = new HttpListener();
		listener.Prefixes.Add("http://+:" + port + "/");
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	public void Stop() { listener.Close(); }

	void Serve() {
		while (true) {
			HttpListenerContext context;
			try { context = listener.GetContext(); }
			catch (Exception) { return; } // stopped
			string body = new StreamReader(context.Request.InputStream).ReadToEnd();
			string answer;
			lock (users) answer = Answer(context.Request.Url.AbsolutePath, HttpUtility.ParseQueryString(body));
			if (answer == null) context.Response.StatusCode = 404;
			byte[] bytes = Encoding.UTF8.GetBytes(answer ?? "not found");
			context.Response.ContentType = "text/plain; charset=utf-8";
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}

	string Answer(string path, NameValueCollection form) {
		User user = users.Find(u => u.nickname == form["nickname"]);
		switch (path) {
		case "/games/get_current_time.php":
			return DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
		case "/games/join.php":
			if (user != null) return "exsist";
			users.Add(new User { nickname = form["nickname"], hometown = form["hometown"], gold = int.Parse(form["gold"]) });
			return "success";
		case "/games/update_record.php":
			if (user == null) return "fail";
			user.gold = int.Parse(form["gold"]);
			return "success";
		case "/games/update_nationality.php":
			if (user == null) return "fail";
			user.hometown = form["hometown"];
			return "success";
		case "/games/get_ranking.php":
			List<User> ranked = users.OrderByDescending(u => u.gold).ToList(); // ties keep join order
			StringBuilder text = new StringBuilder();
			text.Append(user == null ? "-||" + form["nickname"] + "|0" : Row(ranked, user)).Append('\n');
			foreach (User u in ranked.Take(100)) text.Append(Row(ranked, u)).Append('\n');
			return text.ToString();
		}
		return null;
	}

	static string Row(List<User> ranked, User u) {
		return (ranked.IndexOf(u) + 1) + "|" + u.hometown + "|" + u.nickname + "|" + u.gold;
	}
}
