/*
 * Stand-in for the AdMob plug-in (com.microeyes.admob). AdmobManager keeps the ads by name; an ad
 * keeps the settings it is given and prints what it is asked (create, load, show, hide). No ad is
 * fetched or drawn.
 */
using System.Collections.Generic;
using UnityEngine;

namespace com.microeyes.admob
{
	public enum EBannerAdType { Smart }
	public enum EOrientation { Portrait }
	public enum EAnimationInType { MoveInBottom }
	public enum EAnimationOutType { None }
	public enum EPosition { HCenter, Top }

	public abstract class Ad
	{
		public string Name;

		protected void Say(string what)
		{
			Debug.Log("Ad " + Name + ": " + what);
		}

		public virtual void Create()
		{
			Say("create");
		}

		public void Load()
		{
			Say("load");
		}

		public void Show()
		{
			Say("show");
		}
	}

	public class BannerAd : Ad
	{
		public EBannerAdType BannerType;
		public EOrientation Orientation;
		public EAnimationInType AnimInType;
		public EAnimationOutType AnimOutType;
		public EPosition Horizontal, Vertical;

		public void SetPosition(EPosition horizontal, EPosition vertical)
		{
			Horizontal = horizontal;
			Vertical = vertical;
		}

		public override void Create()
		{
			Say("create " + BannerType + " banner, " + Orientation + ", at " + Horizontal + " " + Vertical + ", in " + AnimInType + ", out " + AnimOutType);
		}

		public void Hide()
		{
			Say("hide");
		}
	}

	public class InterstitialAd : Ad
	{
		public string AdUnitId;

		public override void Create()
		{
			Say("create interstitial " + AdUnitId);
		}
	}

	public static class AdmobManager
	{
		static readonly Dictionary<string, Ad> ads = new Dictionary<string, Ad>();

		public static T Prepare<T>(string name) where T : Ad, new()
		{
			T ad = new T { Name = name };
			ads[name] = ad;
			return ad;
		}

		public static T Get<T>(string name) where T : Ad
		{
			Ad ad;
			return ads.TryGetValue(name, out ad) ? ad as T : null;
		}

		public static void Load(string name)
		{
			Get<Ad>(name).Load();
		}

		public static void ShowBanner(string name)
		{
			Get<BannerAd>(name).Show();
		}

		public static void Reset()
		{
			ads.Clear();
		}
	}
}
