// Stand-in for the game server's database: players, tokens, companies, reports, kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public class PlayerRecord
	{
		public string nick;
		public string country_code = "";
		public string company_name = "";
		public string rank = "";
		public ulong money;
		public ulong money_earned;
		public long fans;
		public int prestige;
		public long crystals;
		public bool is_cheater;
		public DateTime created_at = DateTime.UtcNow;
	}

	public class CompanyRecord
	{
		public string company_name;
		public string description = "";
		public int prestige;
		public int points;
		public string password_hash = "";
		public DateTime created_at = DateTime.UtcNow;
		public Dictionary<string, int> upgrades = new Dictionary<string, int>();
		public List<JsonObject> messages = new List<JsonObject>();
		public List<JsonObject> miniGameScores = new List<JsonObject>();
		public List<JsonObject> bankrupts = new List<JsonObject>();
		public Dictionary<string, JsonObject> votes = new Dictionary<string, JsonObject>();
	}

	public class ServerState
	{
		public const string LargerHeadOfficeUpgrade = "Większa siedziba spółki";

		public readonly object gate = new object();
		public readonly Dictionary<string, PlayerRecord> players = new Dictionary<string, PlayerRecord>();
		public readonly Dictionary<string, string> tokens = new Dictionary<string, string>();
		public readonly Dictionary<string, CompanyRecord> companies = new Dictionary<string, CompanyRecord>(StringComparer.OrdinalIgnoreCase);
		public readonly Dictionary<string, JsonObject> adminOverrides = new Dictionary<string, JsonObject>();
		public readonly List<JsonObject> errorReports = new List<JsonObject>();

		public readonly List<(string code, string name)> countries = new List<(string, string)>
		{
			("AR", "Argentina"), ("AT", "Austria"), ("AU", "Australia"), ("BE", "Belgium"), ("BR", "Brazil"), ("CA", "Canada"),
			("CH", "Switzerland"), ("CL", "Chile"), ("CN", "China"), ("CZ", "Czechia"), ("DE", "Germany"), ("DK", "Denmark"),
			("EE", "Estonia"), ("ES", "Spain"), ("FI", "Finland"), ("FR", "France"), ("GB", "United Kingdom"), ("GR", "Greece"),
			("HR", "Croatia"), ("HU", "Hungary"), ("ID", "Indonesia"), ("IE", "Ireland"), ("IN", "India"), ("IT", "Italy"),
			("JP", "Japan"), ("KR", "South Korea"), ("LT", "Lithuania"), ("LV", "Latvia"), ("MX", "Mexico"), ("NL", "Netherlands"),
			("NO", "Norway"), ("NZ", "New Zealand"), ("PL", "Poland"), ("PT", "Portugal"), ("RO", "Romania"), ("RU", "Russia"), ("SE", "Sweden"),
			("SI", "Slovenia"), ("SK", "Slovakia"), ("TR", "Turkey"), ("UA", "Ukraine"), ("US", "United States"), ("ZA", "South Africa")
		};

		public string NewToken(string nick)
		{
			foreach (string old in tokens.Where(t => t.Value == nick).Select(t => t.Key).ToList()) tokens.Remove(old);
			string token = Guid.NewGuid().ToString("N");
			tokens[token] = nick;
			return token;
		}

		public IEnumerable<PlayerRecord> Members(string company)
		{
			return players.Values.Where(p => !string.IsNullOrEmpty(company) && string.Equals(p.company_name, company, StringComparison.OrdinalIgnoreCase));
		}

		public int UpgradeLevel(CompanyRecord company)
		{
			// Upgrades start at level 1; each further level of the head office takes two more members.
			return company.upgrades.TryGetValue(LargerHeadOfficeUpgrade, out int level) ? Math.Max(0, level - 1) : 0;
		}

		public int MembersLimit(CompanyRecord company) { return 10 + UpgradeLevel(company) * 2; }

		public object Details(CompanyRecord company)
		{
			List<PlayerRecord> members = Members(company.company_name).ToList();
			return new
			{
				company_name = company.company_name,
				description = company.description,
				prestige = company.prestige,
				points = company.points,
				password_protected = !string.IsNullOrEmpty(company.password_hash),
				members_count = members.Count,
				fans_count = members.Sum(m => m.fans),
				upgrade_level = UpgradeLevel(company),
				created_at = company.created_at.ToString("o")
			};
		}

		public void RemoveCompany(CompanyRecord company)
		{
			foreach (PlayerRecord member in Members(company.company_name).ToList())
			{
				member.company_name = "";
				member.rank = "";
			}
			companies.Remove(company.company_name);
		}
	}
}
