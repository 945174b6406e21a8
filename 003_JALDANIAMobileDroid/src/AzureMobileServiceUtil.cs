/*
 * Wraps one MobileServiceClient with a SQLite offline store that holds only Bookmarks, reached
 * through the lazily created Instance. The constructor starts store setup without awaiting it, so
 * SyncAsync, PushAsync and PullAsync each await that stored task before using the network.
 * SyncAsync and PullAsync run the same pull of the current profile's bookmarks, while PushAsync
 * sends pending local changes. All three do nothing when no connected network is found.
 * SyncHandler resolves version conflicts during a push.
 */
using System;
using Android.Content;
using Microsoft.WindowsAzure.MobileServices;
using Microsoft.WindowsAzure.MobileServices.SQLiteStore;
using Microsoft.WindowsAzure.MobileServices.Sync;
using JALDANIA.Mobile.Core;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Android.Util;
using Microsoft.WindowsAzure.Messaging;
using Android.Net;
using Android.Telephony;
using Android.Graphics;

namespace JALDANIA.Mobile.Droid
{
	public class AzureMobileServiceUtil
	{
		/// <summary>
		/// Backing field for Instance; it stays null until Instance is first read.
		/// </summary>
		private static AzureMobileServiceUtil instance = null;

		public MobileServiceClient MobileService;
		private Task initTask;
		public AzureMobileServiceUtil()
		{
			MobileService = new MobileServiceClient("https://mobile-service.example/", "YOUR_APPLICATION_KEY");
			CurrentPlatform.Init();
			// Not awaited here: the constructor may return before the sync context is initialized,
			// so each sync, push and pull awaits initTask first.
			initTask = InitLocalStoreAsync();
		}

		private async Task InitLocalStoreAsync()
		{
			// The database file sits in the app's personal folder, so it is reused on later
			// launches.
			string localDbPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "azurelocaldb.db3");
			if (!File.Exists(localDbPath))
			{
				// Dispose releases the handle returned by File.Create so the SQLite store can open
				// the file.
				File.Create(localDbPath).Dispose();
			}
			var store = new MobileServiceSQLiteStore(localDbPath);
			// Tables must be defined before InitializeAsync; Bookmarks is the only table this store
			// holds.
			store.DefineTable<Bookmarks>();

			await MobileService.SyncContext.InitializeAsync(store, new SyncHandler());
		}

		/// <summary>
		/// Every failure, including missing connectivity service or a failed store init, is written
		/// to the console and swallowed, so the task always completes normally.
		/// </summary>
		public async Task SyncAsync(Context context)
		{
			try
			{
				await initTask;
				ConnectivityManager mgr = (ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
				if (mgr.ActiveNetworkInfo != null && mgr.ActiveNetworkInfo.IsAvailable && mgr.ActiveNetworkInfo.IsConnected)
				{
					var userId = UpdateControler.GetProfileId();
					if (userId > 0)
					{
						IMobileServiceSyncTable<Bookmarks> bookmarkTable = AzureMobileServiceUtil.Instance.MobileService.GetSyncTable<Bookmarks>();
						// The filter limits the pull to rows whose UserId matches the profile id
						// read above. A null query id means the SDK keeps no incremental-sync
						// position for this pull.
						await bookmarkTable.PullAsync(null, bookmarkTable.Where((Bookmarks u) => u.UserId == userId));
					}
				}
			}
			catch (Exception e)
			{
				System.Console.WriteLine("Sync failed: " + e);
			}
		}

		public async Task PushAsync(Context context)
		{
			try
			{
				await initTask;
				ConnectivityManager mgr = (ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
				if (mgr.ActiveNetworkInfo != null && mgr.ActiveNetworkInfo.IsAvailable && mgr.ActiveNetworkInfo.IsConnected)
				{
					// Sends every pending operation in the sync context, each one through
					// SyncHandler.ExecuteTableOperationAsync.
					await AzureMobileServiceUtil.Instance.MobileService.SyncContext.PushAsync();
				}
			}
			catch (Exception)
			{
			}
		}

		public async Task PullAsync(Context context)
		{
			try
			{
				await initTask;
				ConnectivityManager mgr = (ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
				if (mgr.ActiveNetworkInfo != null && mgr.ActiveNetworkInfo.IsAvailable && mgr.ActiveNetworkInfo.IsConnected)
				{
					var userId = UpdateControler.GetProfileId();
					if (userId > 0)
					{
						IMobileServiceSyncTable<Bookmarks> bookmarktable = AzureMobileServiceUtil.Instance.MobileService.GetSyncTable<Bookmarks>();
						await bookmarktable.PullAsync(null, bookmarktable.Where((Bookmarks u) => u.UserId == userId));
					}
				}
			}
			catch (Exception)
			{ 
			}
		}

		public static AzureMobileServiceUtil Instance
		{
			get
			{
				// The first access builds the client and starts store initialization; later calls
				// return the same object.
				if (instance == null)
				{
					instance = new AzureMobileServiceUtil();
				}
				return AzureMobileServiceUtil.instance;
			}
		}
	}

	public class SyncHandler : IMobileServiceSyncHandler
	{
		public Task OnPushCompleteAsync(MobileServicePushCompletionResult result)
		{
			// Nothing needs doing after a push, so an already completed task is returned.
			return Task.FromResult(0);
		}

		public virtual async Task<JObject> ExecuteTableOperationAsync(IMobileServiceTableOperation operation)
		{
			MobileServicePreconditionFailedException preconditionFailed = null;
			// Repeats only after a precondition failure. Any other exception is thrown on, so the
			// push fails and the operation stays pending.
			do
			{
				preconditionFailed = null;
				try
				{
					JObject result = await operation.ExecuteAsync();
					return result;
				}
				catch (MobileServicePreconditionFailedException exception)
				{
					preconditionFailed = exception;
				}
				catch (Exception)
				{
					throw;
				}
				if (preconditionFailed != null)
				{
					// The exception carries the server's copy of the item. Taking its version lets
					// the retry pass the server's precondition check, so the local item replaces
					// the server one. For example, a local item at version A meets a server item
					// at version B: the item is sent again tagged with B.
					JObject serverItem = ((MobileServiceInvalidOperationException)preconditionFailed).Value;
					operation.Item[MobileServiceSystemColumns.Version] = serverItem[MobileServiceSystemColumns.Version];
				}
			} while (preconditionFailed != null);
			return null;
		}
	}
}
