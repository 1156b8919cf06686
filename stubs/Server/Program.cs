// Stand-in for the game server: ASP.NET's own web server on 127.0.0.1 only, answering every route of
// ApiUrls (under /v1) from what it was sent, with everything kept in memory.
// Start: dotnet run --project stubs/Server -- --urls http://127.0.0.1:5099
using System;
using System.Linq;
using System.Reflection;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace GameServer
{
	public static class Program
	{
		public const string DefaultUrl = "http://127.0.0.1:5099";

		public static int Main(string[] args)
		{
			WebApplication app = Build(args, new ServerState());
			app.Run();
			return 0;
		}

		/// <summary>Starts the server on the given loopback URL in this process; dispose the result to stop it.</summary>
		public static RunningServer Start(string url, ServerState state = null)
		{
			state = state ?? new ServerState();
			Routes.clock = TimeSpan.Zero;
			WebApplication app = Build(new[] { "--urls", url }, state);
			app.StartAsync().GetAwaiter().GetResult();
			return new RunningServer(app, state);
		}

		static WebApplication Build(string[] args, ServerState state)
		{
			WebApplicationBuilder builder = WebApplication.CreateSlimBuilder(args);
			builder.Logging.SetMinimumLevel(LogLevel.Warning);
			string urls = builder.Configuration["urls"] ?? DefaultUrl;
			WebApplication app = builder.Build();
			// Whatever host was asked for, only the loopback address is bound.
			app.Urls.Clear();
			foreach (string url in urls.Split(';', StringSplitOptions.RemoveEmptyEntries))
				app.Urls.Add("http://127.0.0.1:" + new Uri(url.Replace("*", "localhost").Replace("+", "localhost")).Port);

			RouteGroupBuilder v1 = app.MapGroup("/v1");
			// The route table: every public static Routes.Map*(RouteGroupBuilder, ServerState), in any file.
			foreach (MethodInfo map in typeof(Routes).GetMethods(BindingFlags.Public | BindingFlags.Static).Where(m => m.Name.StartsWith("Map")).OrderBy(m => m.Name))
				map.Invoke(null, new object[] { v1, state });
			return app;
		}
	}

	public sealed class RunningServer : IDisposable
	{
		readonly WebApplication app;
		public ServerState State { get; }
		public string Url { get { return app.Urls.First(); } }

		internal RunningServer(WebApplication app, ServerState state) { this.app = app; State = state; }

		public void Dispose()
		{
			app.StopAsync().GetAwaiter().GetResult();
			((IAsyncDisposable)app).DisposeAsync().AsTask().GetAwaiter().GetResult();
		}
	}
}
