// Stand-in for the game server's company routes: list and registration, details, description and required
// prestige, password, members, join/leave/kick, dissolving, upgrades, chat, ranking, mini game and voting.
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
		public static void MapCompanies(RouteGroupBuilder v1, ServerState state)
		{
			v1.MapGet("/companies", (string search) =>
			{
				lock (state.gate)
				{
					IEnumerable<CompanyRecord> found = state.companies.Values;
					if (!string.IsNullOrEmpty(search)) found = found.Where(c => c.company_name.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0);
					return Results.Json(found.OrderByDescending(c => state.Members(c.company_name).Sum(m => m.fans)).Take(50).Select(state.Details));
				}
			});

			v1.MapPost("/companies", (HttpContext context) =>
			{
				JsonObject body = Body(context);
				lock (state.gate)
				{
					PlayerRecord caller = Caller(context, state);
					if (caller == null) return Unauthorized();
					string name = Text(body, "company_name");
					if (string.IsNullOrWhiteSpace(name) || name.Length < 3 || name.Length > 16 || !name.All(char.IsLetterOrDigit))
						return Error(400, "The company name must have 3 to 16 letters or digits");
					if (state.companies.ContainsKey(name)) return Error(409, "Company " + name + " already exists");
					if (!string.IsNullOrEmpty(caller.company_name)) return Error(409, "The player is already in company " + caller.company_name);
					CompanyRecord company = new CompanyRecord { company_name = name };
					state.companies[name] = company;
					caller.company_name = name;
					caller.rank = President;
					return Results.Json(state.Details(company), statusCode: 201);
				}
			});

			v1.MapGet("/companies/ranking/{date}", (string date, HttpContext context) =>
			{
				lock (state.gate)
				{
					var ladder = state.companies.Values.Select(c => new
					{
						company_name = c.company_name,
						non_cheater_members_count = state.Members(c.company_name).Count(m => !m.is_cheater),
						fans_sum = (ulong)state.Members(c.company_name).Where(m => !m.is_cheater).Sum(m => Math.Max(0, m.fans))
					}).OrderByDescending(c => c.fans_sum).ThenBy(c => c.company_name).ToList();
					PlayerRecord caller = Caller(context, state);
					int place = caller == null ? -1 : ladder.FindIndex(c => string.Equals(c.company_name, caller.company_name, StringComparison.OrdinalIgnoreCase));
					return Results.Json(new
					{
						date,
						ladder = ladder.Take(100),
						current_company = place < 0 ? null : new { ladder[place].company_name, ladder[place].non_cheater_members_count, ladder[place].fans_sum, rank = place + 1 }
					});
				}
			});

			v1.MapGet("/companies/{name}", (string name) =>
			{
				lock (state.gate)
				{
					if (!state.companies.TryGetValue(name, out CompanyRecord c)) return Error(404, "Company " + name + " does not exist");
					return Results.Json(state.Details(c));
				}
			});

			// Description and required prestige, set by the president or the right hand.
			v1.MapPut("/companies/{name}", (string name, HttpContext context) =>
			{
				JsonObject body = Body(context);
				lock (state.gate)
				{
					if (!state.companies.TryGetValue(name, out CompanyRecord c)) return Error(404, "Company " + name + " does not exist");
					if (!IsLeader(Caller(context, state), name)) return Error(403, "Only the president or the right hand may change the company");
					if (body["description"] != null) c.description = Text(body, "description");
					if (body["prestige"] != null) c.prestige = body["prestige"].GetValue<int>();
					return Results.Json(state.Details(c));
				}
			});

			v1.MapDelete("/companies/{name}", (string name, string nick, HttpContext context) =>
			{
				lock (state.gate)
				{
					if (!state.companies.TryGetValue(name, out CompanyRecord c)) return Error(404, "Company " + name + " does not exist");
					PlayerRecord caller = Caller(context, state);
					if (caller == null || caller.nick != nick || caller.rank != President || !string.Equals(caller.company_name, name, StringComparison.OrdinalIgnoreCase))
						return Error(403, "Only the president may dissolve the company");
					state.RemoveCompany(c);
					return Results.Json(new { dissolved = name });
				}
			});

			v1.MapGet("/companies/{name}/password", (string name) =>
			{
				lock (state.gate)
				{
					if (!state.companies.TryGetValue(name, out CompanyRecord c)) return Error(404, "Company " + name + " does not exist");
					return Results.Json(new { password_hash = c.password_hash });
				}
			});

			v1.MapPut("/companies/{name}/password", (string name, HttpContext context) =>
			{
				JsonObject body = Body(context);
				lock (state.gate)
				{
					if (!state.companies.TryGetValue(name, out CompanyRecord c)) return Error(404, "Company " + name + " does not exist");
					if (!IsLeader(Caller(context, state), name)) return Error(403, "Only the president or the right hand may set the password");
					c.password_hash = Text(body, "password_hash") ?? "";
					return Results.Json(new { password_hash = c.password_hash });
				}
			});

			// A company that no longer exists has no members.
			v1.MapGet("/companies/{name}/members", (string name) =>
			{
				lock (state.gate)
				{
					return Results.Json(new { company_members = state.Members(name).OrderBy(m => m.rank == President ? 0 : m.rank == RightHandMan ? 1 : 2).ThenByDescending(m => m.fans)
						.Select(m => new { m.nick, m.money, m.prestige, m.fans, m.rank }) });
				}
			});

			v1.MapPost("/companies/{name}/join", (string name, HttpContext context) =>
			{
				JsonObject body = Body(context);
				lock (state.gate)
				{
					PlayerRecord caller = Caller(context, state);
					if (caller == null || caller.nick != Text(body, "nick")) return Unauthorized();
					if (!state.companies.TryGetValue(name, out CompanyRecord c)) return Error(404, "Company " + name + " does not exist");
					if (string.Equals(caller.company_name, c.company_name, StringComparison.OrdinalIgnoreCase)) return Results.Json(state.Details(c));
					if (!string.IsNullOrEmpty(caller.company_name)) return Error(409, "The player is already in company " + caller.company_name);
					if (c.password_hash != "" && c.password_hash != (Text(body, "password_hash") ?? "")) return Error(403, "Wrong password");
					if (caller.prestige < c.prestige) return Error(403, "Not enough prestige");
					int members = state.Members(c.company_name).Count();
					if (members >= state.MembersLimit(c)) return Error(409, "The company is full");
					caller.company_name = c.company_name;
					caller.rank = members == 0 ? President : Ordinary;
					return Results.Json(state.Details(c));
				}
			});

			// The president leaves only as the last member; the company then goes.
			v1.MapPost("/companies/{name}/leave", (string name, HttpContext context) =>
			{
				JsonObject body = Body(context);
				lock (state.gate)
				{
					PlayerRecord caller = Caller(context, state);
					if (caller == null || caller.nick != Text(body, "nick")) return Unauthorized();
					if (!state.companies.TryGetValue(name, out CompanyRecord c) || !string.Equals(caller.company_name, name, StringComparison.OrdinalIgnoreCase))
						return Error(404, "The player is not in company " + name);
					if (caller.rank == President && state.Members(name).Count() > 1) return Error(403, "The president cannot leave the company");
					caller.company_name = "";
					caller.rank = "";
					c.votes.Remove(caller.nick);
					if (!state.Members(name).Any()) state.RemoveCompany(c);
					return Results.Json(new { left = name });
				}
			});

			v1.MapPost("/companies/{name}/kick", (string name, HttpContext context) =>
			{
				JsonObject body = Body(context);
				lock (state.gate)
				{
					if (!state.companies.TryGetValue(name, out CompanyRecord c)) return Error(404, "Company " + name + " does not exist");
					if (!IsLeader(Caller(context, state), name)) return Error(403, "Only the president or the right hand may kick a member out");
					string nick = Text(body, "nick");
					if (nick == null || !state.players.TryGetValue(nick, out PlayerRecord member) || !string.Equals(member.company_name, name, StringComparison.OrdinalIgnoreCase))
						return Error(404, "Player " + nick + " is not in company " + name);
					if (member.rank == President) return Error(403, "The president cannot be kicked out");
					member.company_name = "";
					member.rank = "";
					c.votes.Remove(nick);
					return Results.Json(new { kicked = nick });
				}
			});

			v1.MapGet("/companies/{name}/upgrades", (string name) =>
			{
				lock (state.gate)
				{
					if (!state.companies.TryGetValue(name, out CompanyRecord c)) return Error(404, "Company " + name + " does not exist");
					return Results.Json(new { company_upgrades = c.upgrades.Select(u => new { name = u.Key, level = u.Value }) });
				}
			});

			// Raises the upgrades sent and takes their price from the company's points.
			v1.MapPost("/companies/{name}/upgrades", (string name, HttpContext context) =>
			{
				JsonObject body = Body(context);
				lock (state.gate)
				{
					if (!state.companies.TryGetValue(name, out CompanyRecord c)) return Error(404, "Company " + name + " does not exist");
					if (!IsLeader(Caller(context, state), name)) return Error(403, "Only the president or the right hand may buy upgrades");
					int price = body["company_points_to_subtract"] != null ? body["company_points_to_subtract"].GetValue<int>() : 0;
					if (price < 0 || price > c.points) return Error(403, "Not enough company points");
					c.points -= price;
					foreach (JsonNode upgrade in body["upgrades"] as JsonArray ?? new JsonArray())
						c.upgrades[upgrade["name"].GetValue<string>()] = upgrade["level"].GetValue<int>();
					return Results.Json(new { company_upgrades = c.upgrades.Select(u => new { name = u.Key, level = u.Value }), company_points = c.points }, statusCode: 201);
				}
			});

			v1.MapPut("/companies/{name}/upgrades/{upgradeId}", (string name, string upgradeId, HttpContext context) =>
			{
				JsonObject body = Body(context);
				lock (state.gate)
				{
					if (!state.companies.TryGetValue(name, out CompanyRecord c)) return Error(404, "Company " + name + " does not exist");
					if (!IsLeader(Caller(context, state), name)) return Error(403, "Only the president or the right hand may change upgrades");
					if (body["level"] == null) return Error(400, "No level");
					c.upgrades[upgradeId] = body["level"].GetValue<int>();
					return Results.Json(new { name = upgradeId, level = c.upgrades[upgradeId] });
				}
			});

			v1.MapGet("/companies/{name}/messages", (string name) =>
			{
				lock (state.gate)
				{
					if (!state.companies.TryGetValue(name, out CompanyRecord c)) return Error(404, "Company " + name + " does not exist");
					return Results.Content(new JsonObject
					{
						["messages"] = new JsonArray(c.messages.Select(m => (JsonNode)m.DeepClone()).ToArray()),
						["message_count"] = c.messages.Count
					}.ToJsonString(), "application/json");
				}
			});

			v1.MapPost("/companies/{name}/messages", (string name, HttpContext context) =>
			{
				JsonObject body = Body(context);
				lock (state.gate)
				{
					PlayerRecord caller = Caller(context, state);
					if (caller == null) return Unauthorized();
					if (!state.companies.TryGetValue(name, out CompanyRecord c) || !string.Equals(caller.company_name, name, StringComparison.OrdinalIgnoreCase))
						return Error(403, "Only members write in the company's chat");
					if (string.IsNullOrWhiteSpace(Text(body, "message"))) return Error(400, "The message is empty");
					body["nick"] = caller.nick;
					body["company_name"] = c.company_name;
					body["date"] = Today();
					body["created_at"] = Now();
					c.messages.Add(body);
					return Results.Content(body.ToJsonString(), "application/json", null, 201);
				}
			});

			v1.MapGet("/companies/{name}/messages/count", (string name) =>
			{
				lock (state.gate)
				{
					return Results.Json(new { count = state.companies.TryGetValue(name, out CompanyRecord c) ? c.messages.Count : 0 });
				}
			});

			v1.MapGet("/companies/{name}/mini_game", (string name, bool? yesterday) =>
			{
				lock (state.gate)
				{
					if (!state.companies.TryGetValue(name, out CompanyRecord c)) return Error(404, "Company " + name + " does not exist");
					string date = UtcNow().AddDays(yesterday == true ? -1 : 0).ToString("yyyy-MM-dd");
					return Results.Content(new JsonObject
					{
						["scores"] = new JsonArray(c.miniGameScores.Where(s => s["date"].GetValue<string>() == date)
							.OrderByDescending(s => s["score"].GetValue<long>()).Select(s => (JsonNode)s.DeepClone()).ToArray())
					}.ToJsonString(), "application/json");
				}
			});

			// Every score sent is kept, a member's scores of a day side by side. Each score earns the company
			// one point: the stand-in's own rule.
			v1.MapPost("/companies/{name}/mini_game", (string name, HttpContext context) =>
			{
				JsonObject body = Body(context);
				lock (state.gate)
				{
					PlayerRecord caller = Caller(context, state);
					if (caller == null) return Unauthorized();
					if (!state.companies.TryGetValue(name, out CompanyRecord c) || !string.Equals(caller.company_name, name, StringComparison.OrdinalIgnoreCase))
						return Error(403, "Only members play the company's mini game");
					if (body["score"] == null) return Error(400, "No score");
					long score = body["score"].GetValue<long>();
					c.miniGameScores.Add(new JsonObject { ["nick"] = caller.nick, ["score"] = score, ["date"] = Today(), ["created_at"] = Now() });
					c.points++;
					return Results.Json(new { nick = caller.nick, score }, statusCode: 201);
				}
			});

			v1.MapGet("/voting/{company}/votes", (string company) =>
			{
				lock (state.gate)
				{
					if (!state.companies.TryGetValue(company, out CompanyRecord c)) return Error(404, "Company " + company + " does not exist");
					return Results.Content(new JsonObject { ["votes"] = new JsonArray(c.votes.Values.Select(v => (JsonNode)v.DeepClone()).ToArray()) }.ToJsonString(), "application/json");
				}
			});

			// A member's vote for a member to take over the company; voting again replaces it.
			v1.MapPost("/voting/{company}/votes", (string company, HttpContext context) =>
			{
				JsonObject body = Body(context);
				lock (state.gate)
				{
					PlayerRecord caller = Caller(context, state);
					if (caller == null) return Unauthorized();
					if (!state.companies.TryGetValue(company, out CompanyRecord c) || !string.Equals(caller.company_name, company, StringComparison.OrdinalIgnoreCase))
						return Error(403, "Only members vote");
					string candidate = Text(body, "candidate") ?? Text(body, "nick");
					if (candidate == null || !state.Members(company).Any(m => m.nick == candidate)) return Error(400, "The candidate is not a member");
					c.votes[caller.nick] = new JsonObject { ["nick"] = caller.nick, ["candidate"] = candidate, ["created_at"] = Now() };
					return Results.Content(c.votes[caller.nick].ToJsonString(), "application/json", null, 201);
				}
			});

			v1.MapDelete("/voting/{company}/votes", (string company, HttpContext context) =>
			{
				lock (state.gate)
				{
					PlayerRecord caller = Caller(context, state);
					if (caller == null) return Unauthorized();
					if (!state.companies.TryGetValue(company, out CompanyRecord c) || !c.votes.Remove(caller.nick)) return Error(404, "No vote to delete");
					return Results.Json(new { deleted = caller.nick });
				}
			});

			// The places of the current voting, by the number of votes.
			v1.MapGet("/voting/{company}/results", (string company, int? offset, int? limit) =>
			{
				lock (state.gate)
				{
					if (!state.companies.TryGetValue(company, out CompanyRecord c)) return Error(404, "Company " + company + " does not exist");
					List<object> results = new List<object>();
					if (c.votes.Count > 0)
					{
						List<string> places = c.votes.Values.GroupBy(v => v["candidate"].GetValue<string>()).OrderByDescending(g => g.Count()).ThenBy(g => g.Key).Select(g => g.Key).ToList();
						results.Add(new
						{
							first_place = places.ElementAtOrDefault(0),
							second_place = places.ElementAtOrDefault(1),
							third_place = places.ElementAtOrDefault(2),
							date = Today(),
							started_at = c.votes.Values.Min(v => v["created_at"].GetValue<string>())
						});
					}
					return Results.Json(new { voting_results = results.Skip(offset ?? 0).Take(limit ?? 10), offset = offset ?? 0, limit = limit ?? 10, total_voting_results = results.Count });
				}
			});
		}
	}
}
