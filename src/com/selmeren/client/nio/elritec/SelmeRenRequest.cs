/*
 * Performs one HTTP call in a Unity coroutine and keeps the outcome for SelmeRenAPI. call or
 * callURL builds a URLRequest and starts loadURLLoader, which waits for the WWW object and passes
 * its text to handleDataLoad or its error to handleError; both end by invoking the completion
 * callback. The body is parsed with MiniJSON into data, and success turns false when the body
 * holds an error key or cannot be parsed. An "AccessToken expired" error is handled inside by
 * re-issuing the same call through SelmeRenAPI.api with the original callback.
 */
using System;
using System.Collections;
using Facebook.MiniJSON;
using UnityEngine;
using System.Collections.Generic;
using com.selmeren.util;
using com.selmeren.client.data;

namespace com.selmeren.client.nio.elritec
{
    public sealed class SelmeRenRequest
    {
        private URLRequest urlRequest;

        private string _rawResult;
        public string rawResult
        {
            get { return _rawResult; }
        }

        private Dictionary<string, object> _data;
        public Dictionary<string, object> data
        {
            get { return _data; }
        }

        private bool _success;
        public bool success
        {
            get { return _success; }
        }

        /// <summary>
        /// Kept so callURL can fall back to _url and an expired-token retry can repeat the call
        /// with the same method and parameters.
        /// </summary>
        private string _url;
        private SelmeRenAPI.HttpMethod _requestMethod;
        private Action<SelmeRenRequest> _callback;
        private Dictionary<string, object> _params;

        public SelmeRenRequest()
        {
        }
        
        public void call(string url, SelmeRenAPI.HttpMethod requestMethod = SelmeRenAPI.HttpMethod.GET, Action<SelmeRenRequest> callback = null, Dictionary<string, object> values = null)
        {
            _url = url;
            _requestMethod = requestMethod;
            _callback = callback;
            _params = values;
            urlRequest = new URLRequest (url);
            
            if (_requestMethod == SelmeRenAPI.HttpMethod.DELETE || _requestMethod == SelmeRenAPI.HttpMethod.PUT)
            {
                // DELETE or PUT not supported by WWW URL CLASS!!!
                urlRequest.method = SelmeRenAPI.HttpMethod.POST;
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                }
                // The intended verb travels as a form field, so PUT is sent as POST with
                // REQUEST_METHOD=PUT; when the caller passed a dictionary, that same dictionary
                // gains the field.
                values["REQUEST_METHOD"] = requestMethod;
            } else {
                urlRequest.method = _requestMethod;
            }

            if (values != null)
            {
                urlRequest.data = values;
            }
            
            Env.StartCoroutine (loadURLLoader ());
        }
        
        public void callURL(Action<SelmeRenRequest> callback, string url = "", string locale = null)
        {
            _callback = callback;

            // An empty url falls back to the one stored by an earlier call.
            urlRequest = new URLRequest(url.Length > 0 ? url : _url);
            
            // A locale replaces the request data with a single locale parameter.
            if (locale != null) {
                Dictionary<string, object> param = new Dictionary<string, object>();
                param["locale"] = locale;
                urlRequest.data = param;
            }
            
            Env.StartCoroutine (loadURLLoader ());
        }
        
        private System.Collections.IEnumerator loadURLLoader()
        {
            var www = urlRequest.CreateWWW ();
            yield return www;

            if (www.text != null)
            {
                handleDataLoad(www.text);
            }
            else
            {
                handleError (www.error);
            }
            www.Dispose ();
        }

        private void handleDataLoad(object result, bool dispatchCompleteEvent = true)
        {
            _rawResult = result as string;
            _success = true;
            try
            {
                // A body that is valid JSON but not an object, such as "[1,2]", fails this cast
                // and lands in the catch below.
                _data = (Dictionary<string, object>) Json.Deserialize (_rawResult);
                
                if (this.data.ContainsKey(SelmeRenAPI.ERROR))
                {
                    _success = false;
                    if (this.data[SelmeRenAPI.ERROR].ToString() == "AccessToken expired")
                    {
                        Logger.debug("[SelmeRenAPI] AccessToken expired");
                        // Clearing the stored token makes getAccessToken request a new one,
                        // removing the old token lets apiImpl insert the new one, and cancel moves
                        // the callback off this request; returning before dispatch means the
                        // caller is answered only by the retry.
                        Env.Put(DefaultKeySet.SELMEREN_API_ACCESS_TOKEN, string.Empty);
                        _params.Remove(SelmeRenAPI.ACCESS_TOKEN);
                        SelmeRenAPICallback c = SelmeRenAPI.cancel(this);
                        SelmeRenAPI.api(_url, c, _params, _requestMethod);
                        return;
                    }
                }
            } catch (Exception e) {
                Logger.debug(e);
                // The raw text becomes the only key, so handleRequestLoad passes it on as fail
                // with the body still readable: "oops" gives {"oops": ""}.
                _data = new Dictionary<string, object>{{ _rawResult, string.Empty}};
                _success = false;
            }
            if(dispatchCompleteEvent) {
                dispatchComplete();
            }
        }

        private void dispatchComplete()
        {
            if (_callback != null) {
                _callback (this);
            }
        }

        private void handleError(string error)
        {
            Logger.debug ("[SelmeRenAPI] error: " + error);
            
            _success = false;
            _rawResult = error;
            _data = new Dictionary<string, object>{{ _rawResult, string.Empty}};
            dispatchComplete ();
        }
        
        public override string ToString()
        {
            // Method, URL and formatted parameters, or an empty string before any call was
            // started.
            return urlRequest != null ? urlRequest.method + " " + urlRequest.url + " " + urlRequest.DataToString() : string.Empty;
        }

    }
}
