/*
 * Checks billing start-up, the restore of the ad-free purchase when a scene loads, and the
 * remove-ad button. Tests seed the fake store with purchase records, and they read the result from
 * the saved HasUnlockedADFreeMode flag.
 */
using UnityEngine;
using Xunit;
using State = GooglePurchase.GooglePurchaseState;

public class PurchaseTests
{
	/// <summary>
	/// Adds a remove-ad purchase in the given state, which the fake store reports back to the game.
	/// </summary>
	static void Record(State state)
	{
		GoogleIAB.purchases.Add(new GooglePurchase { packageName = "com.Galnedor.SwordOfXolan", productId = "swordofxolan_remove_ad", purchaseState = state });
	}

	static bool AdFree { get { return SaveData.GetBool("HasUnlockedADFreeMode", false); } }

	[Fact]
	public void StartUpInitsBilling()
	{
		int supported = 0;
		GoogleIABManager.billingSupportedEvent += () => supported++;
		Play.Reset();
		Play.Load("StartUp");
		Engine.Frame();
		Assert.Equal(1, supported);
	}

	/// <summary>
	/// A purchase made in the store unlocks ad-free mode, and a refund revokes a saved flag and
	/// fails the double-check once. With no record, the saved flag is kept. OnPurchaseAdFreeMode is
	/// expected to fire once in every row.
	/// </summary>
	[Theory]
	[InlineData(State.Purchased, false, true)]
	[InlineData(State.Refunded, true, false)]
	[InlineData(null, true, true)]
	public void RestoreAtStartFollowsTheStore(State? bought, bool saved, bool adFree)
	{
		int unlocked = 0, failed = 0;
		IAPManager.OnPurchaseAdFreeMode += () => unlocked++;
		IAPManager.OnFailDoubleCheck += () => failed++;
		Play.Reset();
		SaveData.SetBool("HasUnlockedADFreeMode", saved, false);
		// A null state leaves the store with no record.
		if(bought != null)
			Record(bought.Value);
		Play.Load("MainMenu");
		Engine.Run(0.1f);
		Assert.Equal(adFree, AdFree);
		Assert.Equal(1, unlocked);
		Assert.Equal(adFree ? 0 : 1, failed);
	}

	[Theory]
	[InlineData(false, true, false)]
	[InlineData(true, true, true)]
	[InlineData(true, false, false)]
	public void RemoveAdUnlocksOnlyWhatWasBought(bool bought, bool supported, bool adFree)
	{
		Play.Reset();
		GoogleIAB.billingSupported = supported;
		Play.Load("MainMenu");
		Engine.Run(0.1f);
		// The purchase is recorded only after the start-up restore has run, so only the
		// CallRemoveAd flow can unlock. Without billing support, no purchaseProduct call is made
		// and nothing unlocks.
		if(bought)
			Record(State.Purchased);
		GuiManagerMainMenu.Instance.CallRemoveAd();
		Engine.Run(0.1f);
		Assert.Equal(adFree, AdFree);
		Assert.Equal(supported ? 1 : 0, Play.Lines("purchaseProduct"));
	}
}
