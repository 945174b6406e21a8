// Stand-in for the Facebook C# SDK: no network; posts are kept in FacebookClient.Posts and answered with a new post id.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Facebook
{
	public class FacebookClient
	{
		public static readonly List<FacebookPost> Posts = new List<FacebookPost>();
		static int lastId;

		public FacebookClient(string accessToken) { AccessToken = accessToken; }

		public string AccessToken { get; }

		/// <summary>Answers the object at path (its "id" only); fails without an access token.</summary>
		public Task<object> GetTaskAsync(string path)
		{
			if (string.IsNullOrEmpty(AccessToken))
				return Task.FromException<object>(new InvalidOperationException("An access token is required to request " + path));
			return Task.FromResult<object>(new Dictionary<string, object> { ["id"] = path });
		}

		/// <summary>Keeps the post (its parameters read from the object's properties) and answers its new "id", "owner_n".</summary>
		public Task<object> PostTaskAsync(string path, object parameters)
		{
			if (string.IsNullOrEmpty(AccessToken))
				return Task.FromException<object>(new InvalidOperationException("An access token is required to post to " + path));
			var post = new FacebookPost {
				Id = path.Split('/')[0] + "_" + Interlocked.Increment(ref lastId),
				AccessToken = AccessToken,
				Path = path,
				Parameters = parameters?.GetType().GetProperties().ToDictionary(p => p.Name, p => p.GetValue(parameters)) ?? new Dictionary<string, object>()
			};
			lock (Posts)
				Posts.Add(post);
			return Task.FromResult<object>(new Dictionary<string, object> { ["id"] = post.Id });
		}
	}

	public class FacebookPost
	{
		public string Id { get; set; }
		public string AccessToken { get; set; }
		public string Path { get; set; }
		public IDictionary<string, object> Parameters { get; set; }
	}
}

namespace FacebookMonoDroid
{
	public class Resource
	{
		public class String
		{
			public static int library_name;
		}
	}
}
