// Stand-in for the Azure Mobile Services client with offline sync and its local store: no network, an in-memory store, in-memory remote tables.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices.SQLiteStore;
using Microsoft.WindowsAzure.MobileServices.Sync;
using Newtonsoft.Json.Linq;

namespace Microsoft.WindowsAzure.MobileServices
{
	public static class CurrentPlatform
	{
		public static void Init() { MobileServiceClient.Record("CurrentPlatform.Init"); }
	}

	public class MobileServiceClient
	{
		/// <summary>What the app asked, in order.</summary>
		public static readonly List<string> Calls = new List<string>();
		/// <summary>The remote tables by table (type) name: pulls copy matching rows into the local store, pushes write here.</summary>
		public static readonly Dictionary<string, List<JObject>> ServerTables = new Dictionary<string, List<JObject>>();

		public MobileServiceClient(string applicationUrl, string applicationKey)
		{
			ApplicationUrl = applicationUrl;
			ApplicationKey = applicationKey;
			SyncContext = new MobileServiceSyncContext();
			Record("new MobileServiceClient " + applicationUrl);
		}

		public string ApplicationUrl { get; }
		public string ApplicationKey { get; }
		public MobileServiceSyncContext SyncContext { get; }

		public IMobileServiceSyncTable<T> GetSyncTable<T>() => new MobileServiceSyncTable<T>(SyncContext);

		// Kept in Calls and written to the device log.
		internal static void Record(string call) { lock (Calls) Calls.Add(call); Android.Util.Log.Debug("MobileServiceClient", call); }

		internal static List<JObject> ServerTable(string name)
		{
			if (!ServerTables.TryGetValue(name, out List<JObject> rows))
				ServerTables[name] = rows = new List<JObject>();
			return rows;
		}
	}

	public static class MobileServiceSystemColumns
	{
		public const string Version = "version";
	}

	public class MobileServiceInvalidOperationException : InvalidOperationException
	{
		public MobileServiceInvalidOperationException(string message, JObject value) : base(message) { Value = value; }
		/// <summary>The server's copy of the item.</summary>
		public JObject Value { get; }
	}

	public class MobileServicePreconditionFailedException : MobileServiceInvalidOperationException
	{
		public MobileServicePreconditionFailedException(JObject value) : base("The item's version does not match the server's version.", value) { }
	}

	public class MobileServiceTableQuery<T>
	{
		public MobileServiceTableQuery(Expression<Func<T, bool>> predicate) { Predicate = predicate; }
		public Expression<Func<T, bool>> Predicate { get; }
		/// <summary>The predicate with the caller's captured values in place, e.g. "u => (u.UserId == 1001)".</summary>
		public override string ToString() => new Captured().Visit(Predicate).ToString();

		class Captured : ExpressionVisitor
		{
			protected override Expression VisitMember(MemberExpression m) => m.Expression is ConstantExpression c && m.Member is System.Reflection.FieldInfo f
				? Expression.Constant(f.GetValue(c.Value), m.Type) : base.VisitMember(m);
		}
	}

	public interface IMobileServiceSyncTable<T>
	{
		MobileServiceTableQuery<T> Where(Expression<Func<T, bool>> predicate);
		Task PullAsync(string queryId, MobileServiceTableQuery<T> query);
	}

	class MobileServiceSyncTable<T> : IMobileServiceSyncTable<T>
	{
		readonly MobileServiceSyncContext context;
		public MobileServiceSyncTable(MobileServiceSyncContext context) { this.context = context; }

		public MobileServiceTableQuery<T> Where(Expression<Func<T, bool>> predicate) => new MobileServiceTableQuery<T>(predicate);

		// Copies the remote rows that match the query into the local store, replacing rows with the same id.
		public Task PullAsync(string queryId, MobileServiceTableQuery<T> query)
		{
			// Unlike the real PullAsync, which first pushes the table's pending operations and
			// then fetches rows from the server, this stub pushes nothing and copies the matching
			// rows from the in-memory ServerTables.
			string table = typeof(T).Name;
			MobileServiceClient.Record("PullAsync " + table + " queryId=" + (queryId ?? "null") + " " + query);
			MobileServiceSQLiteStore store = context.Store ?? throw new InvalidOperationException("SyncContext is not yet initialized.");
			Func<T, bool> match = query?.Predicate.Compile() ?? (_ => true);
			List<JObject> rows;
			lock (MobileServiceClient.ServerTables)
				rows = MobileServiceClient.ServerTable(table).Where(r => match(r.ToObject<T>())).Select(r => (JObject)r.DeepClone()).ToList();
			foreach (JObject row in rows)
				store.Upsert(table, row);
			return Task.CompletedTask;
		}
	}

	public class MobileServiceSyncContext
	{
		public MobileServiceSQLiteStore Store { get; private set; }
		public IMobileServiceSyncHandler Handler { get; private set; }

		public Task InitializeAsync(MobileServiceSQLiteStore store, IMobileServiceSyncHandler handler)
		{
			MobileServiceClient.Record("InitializeAsync " + store.FileName + " [" + string.Join(",", store.Tables.Keys) + "]");
			Store = store;
			Handler = handler;
			return Task.CompletedTask;
		}

		// Runs each pending operation of the store through the handler; an operation whose result is not null is done.
		public async Task PushAsync()
		{
			MobileServiceSQLiteStore store = Store ?? throw new InvalidOperationException("SyncContext is not yet initialized.");
			List<IMobileServiceTableOperation> operations;
			lock (store.PendingOperations)
				operations = store.PendingOperations.ToList();
			MobileServiceClient.Record("PushAsync " + operations.Count + " operation(s)");
			// An exception from the handler ends the push here and skips OnPushCompleteAsync,
			// whereas the real PushAsync collects failed operations and reports them in a
			// MobileServicePushFailedException.
			foreach (IMobileServiceTableOperation operation in operations)
				if (await Handler.ExecuteTableOperationAsync(operation) != null)
					lock (store.PendingOperations)
						store.PendingOperations.Remove(operation);
			await Handler.OnPushCompleteAsync(new MobileServicePushCompletionResult());
		}
	}
}

namespace Microsoft.WindowsAzure.MobileServices.Sync
{
	public interface IMobileServiceSyncHandler
	{
		Task OnPushCompleteAsync(MobileServicePushCompletionResult result);
		Task<JObject> ExecuteTableOperationAsync(IMobileServiceTableOperation operation);
	}

	public interface IMobileServiceTableOperation
	{
		JObject Item { get; }
		Task<JObject> ExecuteAsync();
	}

	public class MobileServicePushCompletionResult { }

	/// <summary>An insert or update waiting in the local store: it writes Item to the remote table when its version matches.</summary>
	public class MobileServiceTableOperation : IMobileServiceTableOperation
	{
		public MobileServiceTableOperation(string tableName, JObject item) { TableName = tableName; Item = item; }
		public string TableName { get; }
		public JObject Item { get; }

		public Task<JObject> ExecuteAsync()
		{
			const string version = MobileServiceSystemColumns.Version;
			lock (MobileServiceClient.ServerTables) {
				List<JObject> rows = MobileServiceClient.ServerTable(TableName);
				JObject current = rows.FirstOrDefault(r => (string)r["id"] == (string)Item["id"]);
				if (current != null && (string)current[version] != (string)Item[version])
					return Task.FromException<JObject>(new MobileServicePreconditionFailedException((JObject)current.DeepClone()));
				rows.Remove(current);
				var stored = (JObject)Item.DeepClone();
				stored[version] = Guid.NewGuid().ToString("N");
				rows.Add(stored);
				return Task.FromResult((JObject)stored.DeepClone());
			}
		}
	}
}

namespace Microsoft.WindowsAzure.MobileServices.SQLiteStore
{
	/// <summary>The local store, kept in memory: rows per defined table and the operations waiting for a push.</summary>
	public class MobileServiceSQLiteStore
	{
		/// <summary>
		/// Only the file name is kept: rows live in memory and are lost with the process, while the
		/// real store writes them to that SQLite file.
		/// </summary>
		public MobileServiceSQLiteStore(string fileName) { FileName = fileName; }
		public string FileName { get; }
		public Dictionary<string, List<JObject>> Tables { get; } = new Dictionary<string, List<JObject>>();
		public List<IMobileServiceTableOperation> PendingOperations { get; } = new List<IMobileServiceTableOperation>();

		public void DefineTable<T>() { Tables[typeof(T).Name] = new List<JObject>(); }

		internal void Upsert(string table, JObject row)
		{
			if (!Tables.TryGetValue(table, out List<JObject> rows))
				throw new InvalidOperationException("Table '" + table + "' is not defined.");
			lock (rows) {
				rows.RemoveAll(r => (string)r["id"] == (string)row["id"]);
				rows.Add(row);
			}
		}
	}
}
