// Stand-in for UnityEngine.SocialPlatforms and UnityEngine.Social: the active platform's local user
// (Google Play Games' once activated).
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		string userName { get; }
		string id { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
	}

	/// <summary>The local user of a platform that has no sign-in (Unity's default): never signed in.</summary>
	public class Local : ISocialPlatform, ILocalUser
	{
		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return false; } }
		public string userName { get { return ""; } }
		public string id { get { return ""; } }
		public void Authenticate(Action<bool> callback) { callback?.Invoke(false); }
	}
}

namespace UnityEngine
{
	public static class Social
	{
		static SocialPlatforms.ISocialPlatform active;
		public static SocialPlatforms.ISocialPlatform Active { get { return active ?? (active = new SocialPlatforms.Local()); } set { active = value; } }
		public static SocialPlatforms.ILocalUser localUser { get { return Active.localUser; } }
	}
}
