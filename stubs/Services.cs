// Plain stand-ins for the ad, store and sign-in services. Ads are watched to the end unless a test
// asks otherwise; the store answers unpaid unless a test's own call pays the next purchase; sign-in
// always succeeds once the platform is active, and it remembers what was reported and shown.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;
		/// <summary>How the next ads end; a test may ask for Skipped or Failed.</summary>
		public static ShowResult result = ShowResult.Finished;
		/// <summary>The placements shown.</summary>
		public static readonly List<string> shown = new List<string>();

		/// <summary>
		/// The game id is ignored and every placement counts as ready at once. The Unity Ads
		/// service reports a placement ready only after its ad has loaded.
		/// </summary>
		public static void Initialize(string gameId) => initialized = true;
		public static bool IsReady(string placementId) => initialized;

		public static void Show(string placementId, ShowOptions options)
		{
			shown.Add(placementId);
			// The callback runs before Show returns, with no ad on screen. The real service calls
			// back only after the ad closes.
			options.resultCallback?.Invoke(result);
		}

		internal static void Reset()
		{
			initialized = false;
			result = ShowResult.Finished;
			shown.Clear();
		}
	}
}

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable }
	public enum InitializationFailureReason { PurchasingUnavailable }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { PaymentDeclined }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreExtension { }

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IPurchasingModule { }

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
	}

	public class ProductDefinition
	{
		public string id, storeSpecificId;
		public ProductType type;
	}

	public class Product
	{
		public ProductDefinition definition;
		public bool availableToPurchase = true;
	}

	public class ProductCollection
	{
		internal readonly List<Product> all = new List<Product>();
		public Product WithID(string id) => all.Find(p => p.definition.id == id);
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;
	}

	public class ConfigurationBuilder
	{
		internal readonly ProductCollection products = new ProductCollection();

		public static ConfigurationBuilder Instance(IPurchasingModule module) => new ConfigurationBuilder();

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.all.Add(new Product { definition = new ProductDefinition { id = id, storeSpecificId = id, type = type } });
			return this;
		}
	}

	public static class UnityPurchasing
	{
		static bool payNext;
		/// <summary>Each purchase asked for, with the store's answer.</summary>
		public static readonly List<(string product, bool paid)> purchases = new List<(string, bool)>();
		/// <summary>How many restores were asked for.</summary>
		public static int restores;

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			Store store = new Store { listener = listener, products = builder.products };
			// OnInitialized is called before Initialize returns, with one object acting as both
			// controller and extension provider. Unity IAP reports initialization later,
			// asynchronously.
			listener.OnInitialized(store, store);
		}

		/// <summary>Only a test calls this: the next purchase is paid. Every other one answers unpaid.</summary>
		public static void PayNextPurchase() => payNext = true;

		internal static void Reset()
		{
			payNext = false;
			purchases.Clear();
			restores = 0;
		}

		class Store : IStoreController, IExtensionProvider, IAppleExtensions
		{
			internal IStoreListener listener;
			public ProductCollection products { get; internal set; }

			public void InitiatePurchase(Product product)
			{
				bool paid = payNext;
				payNext = false;
				purchases.Add((product.definition.id, paid));
				// The value ProcessPurchase returns is ignored, so answering Pending leaves
				// nothing pending as it would in Unity IAP.
				if (paid)
					listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
				else
					listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			}

			public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;

			/// <summary>Nothing was bought before, so nothing is restored.</summary>
			public void RestoreTransactions(Action<bool> callback)
			{
				restores++;
				callback(true);
			}
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
		}
	}
}

namespace GooglePlayGames
{
	using GooglePlayGames.BasicApi;

	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static bool DebugLogEnabled;
		public static PlayGamesPlatform Instance { get; private set; }

		/// <summary>What was reported and shown, for a test to read.</summary>
		public readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
		public readonly List<(string board, long score)> scores = new List<(string, long)>();
		public readonly List<string> screens = new List<string>();

		public bool authenticated { get; private set; }
		public ILocalUser localUser => this;

		public static void InitializeInstance(PlayGamesClientConfiguration configuration) => Instance = new PlayGamesPlatform();

		public static PlayGamesPlatform Activate()
		{
			Instance ??= new PlayGamesPlatform();
			Social.Active = Instance;
			return Instance;
		}

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}

		public void SignOut() => authenticated = false;

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (authenticated)
				achievements[achievementID] = progress;
			callback(authenticated);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (authenticated)
				scores.Add((board, score));
			callback(authenticated);
		}

		public void ShowAchievementsUI() => screens.Add("achievements");
		public void ShowLeaderboardUI() => screens.Add("leaderboard");

		internal static void Reset()
		{
			DebugLogEnabled = false;
			Instance = null;
		}
	}
}
