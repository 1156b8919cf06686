// Stand-in for the game server's routes: what every file of this class shares. Each Map*(v1, state) method
// of Routes, in any file of stubs/Server, adds its routes to the table at start.
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;

namespace GameServer
{
	public static partial class Routes
	{
		public const string President = "Prezes";
		public const string RightHandMan = "ZastepcaPrezesa";
		public const string Ordinary = "Zwykla";

		/// <summary>The JSON object the request carries (empty when it carries none).</summary>
		public static JsonObject Body(HttpContext context)
		{
			using (StreamReader reader = new StreamReader(context.Request.Body))
			{
				string text = reader.ReadToEndAsync().GetAwaiter().GetResult();
				if (string.IsNullOrWhiteSpace(text)) return new JsonObject();
				return JsonNode.Parse(text) as JsonObject ?? new JsonObject();
			}
		}

		public static string Text(JsonObject body, string name)
		{
			JsonNode value = body[name];
			return value == null ? null : value.GetValueKind() == System.Text.Json.JsonValueKind.String ? value.GetValue<string>() : value.ToJsonString();
		}

		/// <summary>The player whose auth token the request carries, or null.</summary>
		public static PlayerRecord Caller(HttpContext context, ServerState state)
		{
			string header = context.Request.Headers.Authorization.ToString();
			if (!header.StartsWith("Bearer ")) return null;
			return state.tokens.TryGetValue(header.Substring(7).Trim(), out string nick) && state.players.TryGetValue(nick, out PlayerRecord player) ? player : null;
		}

		public static IResult Error(int status, string message)
		{
			return Results.Json(new { error = message }, statusCode: status);
		}

		public static IResult Unauthorized() { return Error(401, "Invalid or missing auth token"); }

		public static bool IsLeader(PlayerRecord player, string company)
		{
			return player != null && string.Equals(player.company_name, company, StringComparison.OrdinalIgnoreCase) && (player.rank == President || player.rank == RightHandMan);
		}

		/// <summary>How far the server's clock is set from the machine's (Program.Start sets it back to 0).</summary>
		public static TimeSpan clock;
		public static DateTime UtcNow() { return DateTime.UtcNow + clock; }
		public static string Now() { return UtcNow().ToString("yyyy-MM-ddTHH:mm:ss.ffffff") + "+00:00"; }
		public static string Today() { return UtcNow().ToString("yyyy-MM-dd"); }
	}
}
