// Stand-in for the Gley Mobile Ads plug-in's settings classes (its namespace is renamed PririNo in src/):
// the types the ad adapters' signatures name; src/ calls none of their members.
namespace PririNo
{
	public class PlatformSettings { }
	public class MediationSettings { }
}
