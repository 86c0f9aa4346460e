// Stand-in for the ad SDK: it shows no ad and only logs each call.
using UnityEngine;

public class DorbeVan
{
	public enum TeldetixAdPostion { BottomCenter, bottom, center, AdTop }

	public static void ShowAddBanner(TeldetixAdPostion position) { Debug.Log("Ad banner (stand-in, none shown): show at " + position); }
	public static void HideAddBanner() { Debug.Log("Ad banner (stand-in, none shown): hide"); }
}
