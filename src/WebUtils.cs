/*
 * Reads query parameters from the page URL the player was loaded from, via Application.srcValue.
 * getKey calls GetQueryParams, which drops everything up to the first '?' and hands the rest to
 * ParseQueryString. QueryString does the reverse, turning a dictionary into an escaped "?a=1&b=2"
 * string.
 */
using UnityEngine;
using System.Collections.Generic;

public class WebUtils : MonoBehaviour {
    public static string getKey(string Key)
    {
        Dictionary <string, string> urlData = GetQueryParams();
        if (urlData.ContainsKey(Key))
        {
            return urlData[Key];
        }
        else {
            // A missing key and a key with no value both yield an empty string.
            return string.Empty;
        }
    }

    public static Dictionary<string, string> GetQueryParams()
    {
        string url = Application.srcValue;
        if (url == string.Empty || url == null || url.IndexOf("?") == -1 || url.IndexOf("?") == url.Length - 1)
        {
            // no parameters.
            return new Dictionary<string, string>();
        }

        // get query section only.
        url = url.Substring(url.IndexOf("?") + 1);
        return ParseQueryString(url);
    }

    public static Dictionary<string, string> ParseQueryString(string query)
    {
        Dictionary<string, string> variables = new Dictionary<string, string>();

        string[] parts = query.Split('&');
        for (int i = 0; i < parts.Length; i++)
        {
            // Only pair[1] is used, so "a=b=c" yields value "b", and "flag" with no '=' yields an
            // empty value.
            string[] pair = parts[i].Split('=');
            string key = WWW.UnEscapeURL(pair[0]);
            string value = pair.Length > 1 ? WWW.UnEscapeURL(pair[1]) : string.Empty;

            // Indexer assignment lets a repeated key keep its last value instead of throwing.
            variables[key] = value;
        }

        return variables;
    }
    #region helper functions
    public static string QueryString(Dictionary<string, string> urlParams)
    {
        string urlParam = string.Empty;
        bool first = true;
        foreach (KeyValuePair<string, string> Pair in urlParams)
        {
            urlParam += (first ? "?" : "&") + WWW.EscapeURL(Pair.Key) + "=" + WWW.EscapeURL(Pair.Value);
            first = false;
        }
        // An empty dictionary gives an empty string with no '?'.
        return urlParam;
    }

    public static string GetFilename()
    {
        string uri = Application.srcValue;
        if (uri.IndexOf("?") >= 0)
        {
            return uri.Substring(0, uri.IndexOf("?"));
        }
        return uri;
    }

    public static string GetDomain()
    {
        if (Application.isEditor)
        {
            return "http://localhost:8080";
        }

        string url = Application.absoluteURL;
        string protocol = url.Substring(0, url.IndexOf("://") + 3);
        url = url.Substring(url.IndexOf("://") + 3);
        string domain = url.Substring(0, url.IndexOf("/"));
        return (protocol + domain);
    }
    #endregion
}
