// Stand-in for linqtotwitter (not served here): the Status query of a user's timeline, written from
// the app's callers. The backend stand-in plays Twitter's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using LinqToTwitter.Common;
using LinqToTwitter.OAuth;
using Newtonsoft.Json;

namespace LinqToTwitter
{
    public enum StatusType { User }

    public class TwitterContext
    {
        public TwitterContext(ApplicationOnlyAuthorizer authorizer)
        {
            Status = new StatusQuery(authorizer, null);
        }

        public IQueryable<Status> Status { get; }
    }

    /// <summary>
    /// Only id, text, user and entities are read from the JSON here; LinqToTwitter's Status carries
    /// many more fields.
    /// </summary>
    public class Status
    {
        [JsonProperty("id")]
        public ulong StatusID { get; set; }
        [JsonProperty("text")]
        public string Text { get; set; }
        [JsonProperty("user")]
        public User User { get; set; }
        [JsonProperty("entities")]
        public Entities Entities { get; set; }

        // The query's own values, set on each result as the where clause asked for them.
        public StatusType Type { get; set; }
        public string ScreenName { get; set; }
        public int Count { get; set; }
    }

    public class User
    {
        [JsonProperty("screen_name")]
        public string ScreenNameResponse { get; set; }
        [JsonProperty("profile_image_url")]
        public string ProfileImageUrl { get; set; }
    }

    public class Entities
    {
        [JsonProperty("media")]
        public List<MediaEntity> MediaEntities { get; set; }
    }

    public class MediaEntity
    {
        [JsonProperty("media_url")]
        public string MediaUrl { get; set; }
    }

    public static class QueryExtensions
    {
        /// <summary>
        /// Runs the query: GETs the user's timeline with the where clause's screen name and count,
        /// and returns what comes back, filtered by the same clause.
        /// </summary>
        public static async Task<List<Status>> ToListAsync(this IQueryable<Status> query)
        {
            var authorizer = ((StatusQuery)query.Provider).Authorizer;
            var clause = WhereClause.Read(query.Expression);
            var screenName = (string)clause["ScreenName"];
            // ScreenName and Count must both be in the where clause, or the dictionary lookup
            // throws KeyNotFoundException; in LinqToTwitter, Count is optional.
            var count = (int)clause["Count"];
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", authorizer.BearerToken);
                var json = await client.GetStringAsync(ApplicationOnlyAuthorizer.ApiAddress + "1.1/statuses/user_timeline.json?screen_name="
                    + Uri.EscapeDataString(screenName) + "&count=" + count);
                var statuses = JsonConvert.DeserializeObject<List<Status>>(json);
                foreach (var status in statuses)
                {
                    status.Type = (StatusType)clause["Type"];
                    status.ScreenName = screenName;
                    status.Count = count;
                }
                var where = query.Expression is MethodCallExpression call && call.Arguments.Count > 1
                    ? (Expression<Func<Status, bool>>)((UnaryExpression)call.Arguments[1]).Operand
                    : status => true;
                return statuses.Where(where.Compile()).ToList();
            }
        }
    }

    class StatusQuery : IQueryable<Status>, IQueryProvider
    {
        public StatusQuery(ApplicationOnlyAuthorizer authorizer, Expression expression)
        {
            Authorizer = authorizer;
            Expression = expression ?? Expression.Constant(this);
        }

        public ApplicationOnlyAuthorizer Authorizer { get; }
        public Expression Expression { get; }
        public Type ElementType => typeof(Status);
        public IQueryProvider Provider => this;

        public IQueryable CreateQuery(Expression expression) => new StatusQuery(Authorizer, expression);
        public IQueryable<TElement> CreateQuery<TElement>(Expression expression) => (IQueryable<TElement>)new StatusQuery(Authorizer, expression);
        public object Execute(Expression expression) => throw new NotSupportedException("use ToListAsync");
        public TResult Execute<TResult>(Expression expression) => throw new NotSupportedException("use ToListAsync");
        public IEnumerator<Status> GetEnumerator() => throw new NotSupportedException("use ToListAsync");
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
