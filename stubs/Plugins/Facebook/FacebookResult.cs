// Stand-in for the Facebook SDK's result classes behind IResult: one answer of the sign-in
// stand-in, its dictionary read from its raw JSON.
using System.Collections.Generic;
using Facebook.MiniJSON;

namespace Facebook.Unity
{
    internal sealed class FacebookResult : ILoginResult, IGraphResult, IAppRequestResult, IAppLinkResult
    {
        public FacebookResult(string rawResult, string error = null, bool cancelled = false)
        {
            RawResult = rawResult;
            Error = error;
            Cancelled = cancelled;
            ResultDictionary = rawResult == null ? null : Json.Deserialize(rawResult) as Dictionary<string, object>;
            Url = string.Empty;
            TargetUrl = string.Empty;
        }

        public string Error { get; private set; }

        public IDictionary<string, object> ResultDictionary { get; private set; }

        public string RawResult { get; private set; }

        public bool Cancelled { get; private set; }

        public string Url { get; internal set; }

        public string TargetUrl { get; internal set; }

        public override string ToString()
        {
            return "[FacebookResult error=" + Error + " cancelled=" + Cancelled + " raw=" + RawResult + "]";
        }
    }
}
