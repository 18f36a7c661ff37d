/*
 * Turns a URL, an HTTP method and a parameter dictionary into a Unity WWW request. GET appends the
 * parameters as an escaped query string; any other method sends them as form fields, which WWW
 * sends as a POST.
 */
using System;
using com.selmeren.util.support;
using UnityEngine;
using System.Collections.Generic;

namespace com.selmeren.client.nio.elritec
{
    class URLRequest
    {
        public readonly string url;
        public SelmeRenAPI.HttpMethod method;
        public Dictionary<string, object> data;

        public URLRequest(string url)
        {
            this.url = url;
        }

        public WWW CreateWWW()
        {
            switch (method)
            {
                case SelmeRenAPI.HttpMethod.GET:
                    {
                        // With url "a?x=1" and data {b: "c d"} this yields "a?x=1&b=c%20d&"; the
                        // glue is appended even when there is no data, so "a" alone becomes "a?".
                        var glue = (url.Contains("?")) ? "&" : "?";
                        var arguments = glue;
                        if (data != null && data.Count > 0) { 
                            foreach (var entry in data)
                            {
                                arguments += String.Format("{0}={1}&", Uri.EscapeDataString(entry.Key), Uri.EscapeDataString(Convert.ToString(entry.Value)));
                            }
                        }
                        return new WWW(url + arguments);
                    }
                default:
                    {
                        var form = new WWWForm();
                        if (data != null && data.Count > 0) { 
                            foreach (var entry in data)
                            {
                                form.AddField(entry.Key, Convert.ToString(entry.Value));
                            }
                        }
    
                        return new WWW(url, form);
                    }
            }
        }

        public string DataToString()
        {
            // Same {key, value} format as JSONToStringSimple; null or empty data gives an empty
            // string.
            string result = string.Empty;
            if (data != null && data.Count > 0)
            {
                foreach(KeyValuePair<string, object> value in data)
                {
                    result += string.Format("{{{0}, {1}}} ", value.Key, Convert.ToString(value.Value));
                }
            }
            return result;
        }
    }
}
