// Stand-in for the game server's player routes: registration, time, countries, players' data, rankings,
// war of fans, bankrupts, admin overrides (refunds) and error reports.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace GameServer
{
	public static partial class Routes
	{
		public static void MapPlayers(RouteGroupBuilder v1, ServerState state)
		{
			// A new nick gets a player and a token; a taken nick is refused. With token_expired the player
			// must exist already and gets a new token.
			v1.MapPost("/register", (HttpContext context) =>
			{
				JsonObject body = Body(context);
				string nick = Text(body, "nick");
				bool tokenExpired = body["token_expired"] != null && body["token_expired"].GetValue<bool>();
				lock (state.gate)
				{
					if (string.IsNullOrWhiteSpace(nick)) return Error(400, "Nick is empty");
					if (tokenExpired)
					{
						if (!state.players.ContainsKey(nick)) return Error(404, "Player " + nick + " does not exist");
					}
					else
					{
						if (state.players.ContainsKey(nick)) return Error(409, "Nick " + nick + " is already taken");
						state.players[nick] = new PlayerRecord { nick = nick };
					}
					return Results.Json(new { nick, auth_token = state.NewToken(nick) });
				}
			});

			v1.MapGet("/time", () => Results.Json(new { datetime = Now(), unixtime = new DateTimeOffset(UtcNow()).ToUnixTimeSeconds() }));

			v1.MapGet("/countries", () => Results.Json(state.countries.Select(c => new { country_code = c.code, country_name = c.name })));

			v1.MapGet("/countries/war_of_fans", () =>
			{
				lock (state.gate)
				{
					var totals = state.players.Values.Where(p => !p.is_cheater && !string.IsNullOrEmpty(p.country_code))
						.GroupBy(p => p.country_code).Select(g => new { country_code = g.Key, total_fans = (ulong)g.Sum(p => Math.Max(0, p.fans)) })
						.OrderByDescending(c => c.total_fans).ToList();
					return Results.Json(totals.Select((c, i) => new { rank = i + 1, c.country_code, c.total_fans }));
				}
			});

			v1.MapGet("/players/{nick}", (string nick) =>
			{
				lock (state.gate)
				{
					if (!state.players.TryGetValue(nick, out PlayerRecord p)) return Error(404, "Player " + nick + " does not exist");
					return Results.Json(PlayerJson(p));
				}
			});

			// The player's own values; a company's president or right hand may set another member's rank.
			v1.MapPut("/players/{nick}", (string nick, HttpContext context) =>
			{
				JsonObject body = Body(context);
				lock (state.gate)
				{
					PlayerRecord caller = Caller(context, state);
					if (caller == null) return Unauthorized();
					if (!state.players.TryGetValue(nick, out PlayerRecord p)) return Error(404, "Player " + nick + " does not exist");
					if (caller != p)
					{
						string rank = Text(body, "rank");
						if (body.Count != 2 || rank == null || !IsLeader(caller, p.company_name) || Text(body, "company_name") != p.company_name)
							return Error(403, "Only the player may change these values");
						if (rank == President)
						{
							if (caller.rank != President) return Error(403, "Only the president may hand over the presidency");
							caller.rank = RightHandMan;
						}
						p.rank = rank;
						return Results.Json(PlayerJson(p));
					}
					if (body["money"] != null) p.money = body["money"].GetValue<ulong>();
					if (body["money_earned"] != null) p.money_earned = body["money_earned"].GetValue<ulong>();
					if (body["crystals"] != null) p.crystals = body["crystals"].GetValue<long>();
					if (body["fans"] != null) p.fans = body["fans"].GetValue<long>();
					if (body["prestige"] != null) p.prestige = body["prestige"].GetValue<int>();
					if (body["is_cheater"] != null) p.is_cheater = body["is_cheater"].GetValue<bool>();
					if (body["country_code"] != null)
					{
						string code = Text(body, "country_code");
						if (code != "" && !state.countries.Any(c => c.code == code)) return Error(400, "Unknown country " + code);
						p.country_code = code;
					}
					if (body["company_name"] != null || body["rank"] != null)
					{
						if (Text(body, "company_name") != p.company_name) return Error(403, "The company changes through join and leave");
						if (body["rank"] != null && Text(body, "rank") != p.rank) return Error(403, "A player does not set their own rank");
					}
					return Results.Json(PlayerJson(p));
				}
			});

			v1.MapGet("/players/{nick}/admin_overrides", (string nick) =>
			{
				lock (state.gate)
				{
					if (!state.adminOverrides.TryGetValue(nick, out JsonObject refund)) return Error(404, "No admin overrides for " + nick);
					return Results.Content(refund.ToJsonString(), "application/json");
				}
			});

			v1.MapGet("/player_ranking/{date}/{nick}", (string date, string nick, string type) =>
			{
				lock (state.gate)
				{
					Func<PlayerRecord, decimal> order = type == "fans" ? (Func<PlayerRecord, decimal>)(p => p.fans) : p => p.money_earned;
					List<PlayerRecord> ladder = state.players.Values.Where(p => !p.is_cheater).OrderByDescending(order).ThenBy(p => p.created_at).ToList();
					int place = ladder.FindIndex(p => p.nick == nick);
					PlayerRecord me = state.players.TryGetValue(nick, out PlayerRecord found) ? found : null;
					return Results.Json(new
					{
						date,
						ladder = ladder.Take(100).Select(p => new { p.nick, p.country_code, p.money_earned, fans = (ulong)Math.Max(0, p.fans) }),
						current_player = me == null ? null : new { me.nick, me.country_code, me.money_earned, fans = (ulong)Math.Max(0, me.fans), rank = place + 1 }
					});
				}
			});

			v1.MapGet("/players/bankrupts/{company}", (string company) =>
			{
				lock (state.gate)
				{
					if (!state.companies.TryGetValue(company, out CompanyRecord c)) return Results.Json(new JsonArray());
					return Results.Content(new JsonArray(c.bankrupts.Select(b => (JsonNode)b.DeepClone()).ToArray()).ToJsonString(), "application/json");
				}
			});

			v1.MapPost("/players/bankrupts/{company}", (string company, HttpContext context) =>
			{
				JsonObject body = Body(context);
				lock (state.gate)
				{
					PlayerRecord caller = Caller(context, state);
					if (caller == null) return Unauthorized();
					if (!state.companies.TryGetValue(company, out CompanyRecord c) || !string.Equals(caller.company_name, company, StringComparison.OrdinalIgnoreCase))
						return Error(404, "Player is not in company " + company);
					body["nick"] = caller.nick;
					body["created_at"] = Now();
					c.bankrupts.Add(body);
					return Results.Json(new { saved = true }, statusCode: 201);
				}
			});

			v1.MapPost("/debug/error_reports", (HttpContext context) =>
			{
				JsonObject body = Body(context);
				lock (state.gate)
				{
					if (string.IsNullOrWhiteSpace(Text(body, "report"))) return Error(400, "The report is empty");
					body["created_at"] = Now();
					state.errorReports.Add(body);
					return Results.Json(new { id = state.errorReports.Count }, statusCode: 201);
				}
			});
		}

		static object PlayerJson(PlayerRecord p)
		{
			return new { p.nick, p.country_code, p.company_name, p.rank, p.money, p.money_earned, p.fans, p.prestige, p.crystals, p.is_cheater };
		}
	}
}
