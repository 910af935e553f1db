// Stand-in for the Facebook SDK for Unity: the FB entry points, answered synchronously from an in-memory state (FB.StandIn).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Facebook.Unity
{
    /// <summary>
    /// Sign-in and social calls. Nothing is sent anywhere: answers come from <see cref="StandIn"/>, which the host
    /// or a test fills (the account that signs in, its friends, requests received), and every callback runs before
    /// the call returns. Sent app requests and invites are recorded there.
    /// </summary>
    public static class FB
    {
        private const string NotInitialized = "Facebook object is not yet loaded. Did you call FB.Init()?";
        private const string NoNetwork = "Network error: no connection";
        private const string NoToken = "An active access token must be used to query information about the current user.";

        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn
        {
            get { return AccessToken.CurrentAccessToken != null; }
        }

        /// <summary>
        /// Init ignores onHideUnity and authResponse, so the hide callback never runs. The real SDK
        /// calls that delegate when the game is hidden or shown. Here initialization cannot fail,
        /// and onInitComplete runs before Init returns.
        /// </summary>
        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            IsInitialized = true;
            if (onInitComplete != null)
            {
                onInitComplete();
            }
        }

        /// <summary>
        /// Signs in <see cref="StandIn.Account"/> with the asked permissions. No account set: the login dialog is
        /// cancelled. <see cref="StandIn.Offline"/>: an error.
        /// </summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            RequireInit();
            StandInResult result;
            if (StandIn.Offline)
            {
                result = StandInResult.Failure(NoNetwork);
            }
            else if (StandIn.Account == null)
            {
                result = StandInResult.Cancel();
            }
            else
            {
                var granted = new List<string>();
                if (permissions != null)
                {
                    foreach (string p in permissions)
                    {
                        if (!granted.Contains(p))
                        {
                            granted.Add(p);
                        }
                    }
                }
                if (!granted.Contains("public_profile"))
                {
                    granted.Insert(0, "public_profile");
                }
                AccessToken token = StandIn.MakeToken(granted);
                AccessToken.CurrentAccessToken = token;
                // Every asked permission is granted and declined_permissions is always empty. The
                // real login dialog lets the player turn permissions down.
                result = StandInResult.Success(new Dictionary<string, object>
                {
                    { "user_id", token.UserId },
                    { "access_token", token.TokenString },
                    { "granted_permissions", new List<object>(granted) },
                    { "declined_permissions", new List<object>() },
                });
            }
            if (callback != null)
            {
                callback(result);
            }
        }

        public static void LogOut()
        {
            RequireInit();
            AccessToken.CurrentAccessToken = null;
        }

        /// <summary>
        /// A Graph API call, answered from the stand-in state: "me" or a known user id (fields id, name,
        /// first_name), "me/friends", "{me|id}/picture" (a blank texture, width/height parameters honoured),
        /// "me/apprequests", and DELETE of a received request's id. Anything else answers an error.
        /// </summary>
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null)
        {
            RequireInit();
            StandInResult result = Graph(query ?? string.Empty, method);
            if (callback != null)
            {
                callback(result);
            }
        }

        // A dialog's answer when it cannot go ahead: an error offline, cancelled with nobody signed in or when the
        // player cancels; null when it goes ahead.
        static StandInResult DialogRefused()
        {
            if (StandIn.Offline) return StandInResult.Failure(NoNetwork);
            if (!IsLoggedIn || StandIn.CancelDialogs) return StandInResult.Cancel();
            return null;
        }

        /// <summary>Sends an app request; it is recorded in <see cref="StandIn.SentRequests"/>.</summary>
        public static void AppRequest(string message, IEnumerable<string> to = null, string data = "", string title = "",
            FacebookDelegate<IAppRequestResult> callback = null)
        {
            RequireInit();
            StandInResult result = DialogRefused();
            if (result == null)
            {
                var sent = new StandIn.SentRequest
                {
                    Id = StandIn.NextId(),
                    FromId = AccessToken.CurrentAccessToken.UserId,
                    Message = message,
                    To = to == null ? new List<string>() : new List<string>(to),
                    Data = data,
                    Title = title,
                };
                StandIn.SentRequests.Add(sent);
                result = StandInResult.Success(new Dictionary<string, object>
                {
                    { "request", sent.Id },
                    { "to", string.Join(",", sent.To) },
                });
            }
            if (callback != null)
            {
                callback(result);
            }
        }

        public static class Mobile
        {
            /// <summary>Shows the invite dialog; the invite is recorded in <see cref="StandIn.SentInvites"/>.</summary>
            public static void AppInvite(Uri appLinkUrl, Uri previewImageUrl = null, FacebookDelegate<IAppInviteResult> callback = null)
            {
                RequireInit();
                StandInResult result = DialogRefused();
                if (result == null)
                {
                    StandIn.SentInvites.Add(new StandIn.SentInvite
                    {
                        FromId = AccessToken.CurrentAccessToken.UserId,
                        AppLinkUrl = appLinkUrl,
                        PreviewImageUrl = previewImageUrl,
                    });
                    result = StandInResult.Success(new Dictionary<string, object> { { "didComplete", true } });
                }
                if (callback != null)
                {
                    callback(result);
                }
            }
        }

        private static void RequireInit()
        {
            if (!IsInitialized)
            {
                throw new InvalidOperationException(NotInitialized);
            }
        }

        private static StandInResult Graph(string query, HttpMethod method)
        {
            if (StandIn.Offline)
            {
                return StandInResult.Failure(NoNetwork);
            }
            if (!IsLoggedIn)
            {
                return StandInResult.Failure(NoToken);
            }

            string path = query;
            var parameters = new Dictionary<string, string>();
            int q = query.IndexOf('?');
            if (q >= 0)
            {
                path = query.Substring(0, q);
                foreach (string pair in query.Substring(q + 1).Split('&'))
                {
                    int eq = pair.IndexOf('=');
                    if (eq > 0)
                    {
                        parameters[pair.Substring(0, eq)] = Uri.UnescapeDataString(pair.Substring(eq + 1));
                    }
                }
            }
            string[] parts = path.Trim('/').Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
            {
                return StandInResult.Failure("(#100) Unsupported request");
            }

            if (method == HttpMethod.DELETE)
            {
                if (parts.Length == 1)
                {
                    StandIn.IncomingRequest request = StandIn.IncomingRequests.Find(r => r.Id == parts[0]);
                    if (request != null)
                    {
                        StandIn.IncomingRequests.Remove(request);
                        return StandInResult.Success(new Dictionary<string, object> { { "success", true } });
                    }
                }
                return StandInResult.Failure("(#100) Unsupported delete request: " + path);
            }
            // POST and any method other than GET or DELETE always answer an error here, although
            // the Graph API accepts POST calls.
            if (method != HttpMethod.GET)
            {
                return StandInResult.Failure("(#100) Unsupported post request: " + path);
            }

            StandIn.Person person = FindPerson(parts[0]);
            if (person == null)
            {
                return StandInResult.Failure("(#803) Some of the aliases you requested do not exist: " + parts[0]);
            }
            bool isMe = person.Id == AccessToken.CurrentAccessToken.UserId;

            if (parts.Length == 1)
            {
                string fields;
                if (!parameters.TryGetValue("fields", out fields) || fields.Length == 0)
                {
                    fields = "id,name";
                }
                var answer = new Dictionary<string, object>();
                foreach (string raw in fields.Split(','))
                {
                    string field = raw.Trim();
                    switch (field)
                    {
                        case "id":
                            break;
                        case "name":
                            answer["name"] = person.Name;
                            break;
                        case "first_name":
                            answer["first_name"] = person.FirstNameOrDefault;
                            break;
                        default:
                            return StandInResult.Failure("(#100) Tried accessing nonexisting field (" + field + ")");
                    }
                }
                answer["id"] = person.Id;
                return StandInResult.Success(answer);
            }

            if (parts.Length == 2 && parts[1] == "picture")
            {
                int width = ParseSize(parameters, "width");
                int height = ParseSize(parameters, "height");
                // The picture is a new blank texture of the asked size, not the person's profile
                // image that the SDK downloads into the result's texture.
                var picture = new Texture2D(width, height);
                return StandInResult.Success(new Dictionary<string, object>(), picture);
            }

            if (parts.Length == 2 && parts[1] == "friends" && isMe)
            {
                var data = new List<object>();
                if (HasPermission("user_friends"))
                {
                    foreach (StandIn.Person friend in StandIn.Friends)
                    {
                        data.Add(new Dictionary<string, object> { { "name", friend.Name }, { "id", friend.Id } });
                    }
                }
                return StandInResult.Success(new Dictionary<string, object>
                {
                    { "data", data },
                    { "summary", new Dictionary<string, object> { { "total_count", data.Count } } },
                });
            }

            if (parts.Length == 2 && parts[1] == "apprequests" && isMe)
            {
                var data = new List<object>();
                foreach (StandIn.IncomingRequest r in StandIn.IncomingRequests)
                {
                    var entry = new Dictionary<string, object>
                    {
                        { "id", r.Id },
                        { "application", new Dictionary<string, object> { { "id", r.AppId }, { "name", r.AppName } } },
                        { "from", new Dictionary<string, object> { { "id", r.FromId }, { "name", r.FromName } } },
                        { "message", r.Message },
                    };
                    if (r.Data != null)
                    {
                        entry["data"] = r.Data;
                    }
                    data.Add(entry);
                }
                return StandInResult.Success(new Dictionary<string, object> { { "data", data } });
            }

            return StandInResult.Failure("(#100) Unsupported get request: " + path);
        }

        private static StandIn.Person FindPerson(string alias)
        {
            string me = AccessToken.CurrentAccessToken.UserId;
            if (alias == "me" || alias == me)
            {
                if (StandIn.Account != null && StandIn.Account.Id == me)
                {
                    return StandIn.Account;
                }
                return new StandIn.Person(me, string.Empty);
            }
            return StandIn.Friends.Find(f => f.Id == alias);
        }

        private static bool HasPermission(string permission)
        {
            foreach (string p in AccessToken.CurrentAccessToken.Permissions)
            {
                if (p == permission)
                {
                    return true;
                }
            }
            return false;
        }

        private static int ParseSize(Dictionary<string, string> parameters, string name)
        {
            string text;
            int size;
            if (parameters.TryGetValue(name, out text)
                && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out size) && size > 0)
            {
                return size;
            }
            return 50; // the Graph API's default picture size
        }

        /// <summary>
        /// Stand-in only: the state behind the answers, set by the host or a test, and what the game sent.
        /// </summary>
        public static class StandIn
        {
            private static int lastId = 1000;

            public sealed class Person
            {
                public Person(string id, string name, string firstName = null)
                {
                    Id = id;
                    Name = name;
                    FirstName = firstName;
                }

                public string Id { get; set; }

                public string Name { get; set; }

                /// <summary>When null, the first word of Name.</summary>
                public string FirstName { get; set; }

                internal string FirstNameOrDefault
                {
                    get
                    {
                        if (FirstName != null)
                        {
                            return FirstName;
                        }
                        string name = Name ?? string.Empty;
                        int space = name.IndexOf(' ');
                        return space < 0 ? name : name.Substring(0, space);
                    }
                }
            }

            /// <summary>An app request the game sent with FB.AppRequest.</summary>
            public sealed class SentRequest
            {
                public string Id;
                public string FromId;
                public string Message;
                public List<string> To;
                public string Data;
                public string Title;
            }

            /// <summary>An invite the game sent with FB.Mobile.AppInvite.</summary>
            public sealed class SentInvite
            {
                public string FromId;
                public Uri AppLinkUrl;
                public Uri PreviewImageUrl;
            }

            /// <summary>An app request the signed-in user has received (answered by "me/apprequests").</summary>
            public sealed class IncomingRequest
            {
                public string Id;
                public string AppId;
                public string AppName;
                public string FromId;
                public string FromName;
                public string Message;

                /// <summary>The request's data; null leaves the "data" key out.</summary>
                public string Data;
            }

            /// <summary>The account the login dialog signs in; null: the player cancels the dialog.</summary>
            public static Person Account { get; set; }

            /// <summary>The account's friends who use the app (answered by "me/friends").</summary>
            public static List<Person> Friends { get; } = new List<Person>();

            /// <summary>Requests the signed-in user has received.</summary>
            public static List<IncomingRequest> IncomingRequests { get; } = new List<IncomingRequest>();

            public static List<SentRequest> SentRequests { get; } = new List<SentRequest>();

            public static List<SentInvite> SentInvites { get; } = new List<SentInvite>();

            /// <summary>True: login, Graph calls and dialogs answer a network error.</summary>
            public static bool Offline { get; set; }

            /// <summary>True: the request and invite dialogs are cancelled by the player.</summary>
            public static bool CancelDialogs { get; set; }

            /// <summary>
            /// Signs <see cref="Account"/> in as if its token were kept from an earlier run (what FB.Init finds),
            /// with public_profile, email and user_friends.
            /// </summary>
            public static void SignInWithoutDialog()
            {
                if (Account == null)
                {
                    throw new InvalidOperationException("Set FB.StandIn.Account first.");
                }
                AccessToken.CurrentAccessToken = MakeToken(new[] { "public_profile", "email", "user_friends" });
            }

            /// <summary>Back to the start: not initialized, nobody signed in, all lists empty.</summary>
            public static void Reset()
            {
                IsInitialized = false;
                AccessToken.CurrentAccessToken = null;
                Account = null;
                Friends.Clear();
                IncomingRequests.Clear();
                SentRequests.Clear();
                SentInvites.Clear();
                Offline = false;
                CancelDialogs = false;
            }

            internal static AccessToken MakeToken(IEnumerable<string> permissions)
            {
                return new AccessToken("standin-token-" + Account.Id, Account.Id, permissions);
            }

            internal static string NextId()
            {
                lastId++;
                return lastId.ToString(CultureInfo.InvariantCulture);
            }
        }
    }
}
