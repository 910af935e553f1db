// Stand-in for the Facebook SDK for Unity: delegates, HttpMethod, result interfaces, the result class and AccessToken.
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod
    {
        GET,
        POST,
        DELETE,
    }

    public interface IResult
    {
        /// <summary>Error text; null when the call succeeded or was cancelled.</summary>
        string Error { get; }

        /// <summary>The answer as a dictionary (nested Dictionary&lt;string, object&gt; and List&lt;object&gt;).</summary>
        IDictionary<string, object> ResultDictionary { get; }

        /// <summary>The answer as JSON text.</summary>
        string RawResult { get; }

        bool Cancelled { get; }
    }

    /// <summary>
    /// The SDK's login result also exposes the AccessToken it signed in with; this stub's adds
    /// nothing to IResult, so only AccessToken.CurrentAccessToken holds the token here.
    /// </summary>
    public interface ILoginResult : IResult
    {
    }

    public interface IGraphResult : IResult
    {
        /// <summary>The picture, for a picture request; null otherwise.</summary>
        Texture2D Texture { get; }
    }

    public interface IAppRequestResult : IResult
    {
    }

    public interface IAppInviteResult : IResult
    {
    }

    /// <summary>The one result class behind every result interface.</summary>
    internal sealed class StandInResult : ILoginResult, IGraphResult, IAppRequestResult, IAppInviteResult
    {
        private static readonly JsonSerializerOptions JsonOptions =
            new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        private StandInResult()
        {
        }

        public string Error { get; private set; }

        public IDictionary<string, object> ResultDictionary { get; private set; }

        public string RawResult { get; private set; }

        public bool Cancelled { get; private set; }

        public Texture2D Texture { get; private set; }

        internal static StandInResult Success(Dictionary<string, object> answer, Texture2D texture = null)
        {
            return new StandInResult
            {
                ResultDictionary = answer,
                RawResult = JsonSerializer.Serialize(answer, JsonOptions),
                Texture = texture,
            };
        }

        internal static StandInResult Failure(string error)
        {
            var answer = new Dictionary<string, object> { { "error", error } };
            return new StandInResult
            {
                Error = error,
                ResultDictionary = answer,
                RawResult = JsonSerializer.Serialize(answer, JsonOptions),
            };
        }

        internal static StandInResult Cancel()
        {
            var answer = new Dictionary<string, object> { { "cancelled", true } };
            return new StandInResult
            {
                Cancelled = true,
                ResultDictionary = answer,
                RawResult = JsonSerializer.Serialize(answer, JsonOptions),
            };
        }

        public override string ToString()
        {
            return string.Format("StandInResult(Error={0}, Cancelled={1}, RawResult={2})", Error, Cancelled, RawResult);
        }
    }

    /// <summary>The signed-in user's token; null when nobody is signed in.</summary>
    public class AccessToken
    {
        /// <summary>
        /// The SDK's token also carries expiry and refresh times; this stub keeps only the token
        /// text, the user id and a copy of the permissions.
        /// </summary>
        internal AccessToken(string tokenString, string userId, IEnumerable<string> permissions)
        {
            TokenString = tokenString;
            UserId = userId;
            Permissions = new List<string>(permissions);
        }

        public static AccessToken CurrentAccessToken { get; internal set; }

        public string TokenString { get; private set; }

        public string UserId { get; private set; }

        public IEnumerable<string> Permissions { get; private set; }
    }
}
