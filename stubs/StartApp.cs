// Stand-in for the StartApp ad SDK: prints and records the banner it is asked for, and shows no ad.
using System;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public enum BannerType { AUTOMATIC }

		public enum BannerPosition { BOTTOM }

		/// <summary>Where the banner shows, or null.</summary>
		public static BannerPosition? banner;

		public static void addBanner(BannerType type, BannerPosition position)
		{
			banner = position;
			Console.WriteLine("ad: " + type + " banner shown at " + position);
		}

		public static void removeBanner(BannerPosition position)
		{
			banner = null;
			Console.WriteLine("ad: banner removed from " + position);
		}

		/// <summary>Shows no exit ad, so the caller goes on.</summary>
		public static bool onBackPressed(string placement)
		{
			Console.WriteLine("ad: no exit ad for " + placement);
			return false;
		}
	}
}
