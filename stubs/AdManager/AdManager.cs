// Stand-in for the ad, in-app billing and sign-in services (the game's AdManager): no service is
// reached; each request is logged with Debug.Log. Purchases answer unpaid unless a test sets
// TestAnswersPaid; reward videos report watched.
using System;
using UnityEngine;

public class AdManager : MonoBehaviour
{
	public enum PageType
	{
		Menu,
		LvlSelection,
		Upgrade,
		InGame,
		LC,
		LF
	}

	public static AdManager instance;

	/// <summary>Only tests set this: purchases then answer paid. The game never sets it.</summary>
	public static bool TestAnswersPaid;

	void Awake()
	{
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>The ads a page would show.</summary>
	public void RunActions(PageType page, int level, int coins)
	{
		Debug.Log("AdManager: ads for page " + page + ", level " + level + ", coins " + coins);
	}

	public void ShowMoreGames()
	{
		Debug.Log("AdManager: show more games");
	}

	public void ShowLeaderBoards()
	{
		Debug.Log("AdManager: show leaderboards");
	}

	public void ShowAchievements()
	{
		Debug.Log("AdManager: show achievements");
	}

	/// <summary>
	/// Asks billing for item id. Unpaid (the default): nothing is bought and the callback hears
	/// false. Paid (tests only): item 1 unlocks all guns, and the callback hears true.
	/// </summary>
	public void BuyItem(int id, bool consumable, Action<bool> callback)
	{
		Debug.Log("AdManager: buy item " + id + (consumable ? " (consumable)" : "") + ": " + (TestAnswersPaid ? "paid" : "not paid"));
		if (TestAnswersPaid && id == 1 && UpgradeManager._instance != null)
			UpgradeManager._instance.UnlockAllUpgrades();
		if (callback != null)
			callback(TestAnswersPaid);
	}

	/// <summary>Shows no video and reports it watched.</summary>
	public void ShowRewardVideoWithCallback(Action<bool> callback)
	{
		Debug.Log("AdManager: reward video (none shown, reported watched)");
		if (callback != null)
			callback(true);
	}
}
