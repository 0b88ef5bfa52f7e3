/*
 * Checks WebUtils on page addresses set by hand in Application.srcValue and
 * Application.absoluteURL: reading parameters, building and splitting query strings, and cutting
 * an address down to its file or domain.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class WebUtilsTests {
	[Fact]
	public void ReadsThePageParameters() {
		// Both %20 and + decode to a space, an absent key and a key with no value both give "",
		// and a repeated key gives its last value, so id=1&id=42 reads as 42.
		Application.srcValue = "http://host/boot.unity3d?userID=7&name=a%20b+c&flag&id=1&id=42";
		Assert.Equal("7", WebUtils.getKey("userID"));
		Assert.Equal("a b c", WebUtils.getKey("name"));
		Assert.Equal("", WebUtils.getKey("missing"));
		Assert.Equal("", WebUtils.getKey("flag"));
		Assert.Equal("42", WebUtils.getKey("id"));
		Application.srcValue = "http://host/boot.unity3d?";
		Assert.Empty(WebUtils.GetQueryParams());
	}

	[Fact]
	public void BuildsAndSplitsUrls() {
		Dictionary<string, string> pairs = new Dictionary<string, string> { { "userID", "a b&c=d" }, { "id", "42" } };
		// The value holds & and =, so it survives the round trip only if QueryString escapes them;
		// Substring(1) drops the separator that starts a non-empty result.
		Assert.Equal(pairs, WebUtils.ParseQueryString(WebUtils.QueryString(pairs).Substring(1)));
		Assert.Equal("", WebUtils.QueryString(new Dictionary<string, string>()));
		Application.srcValue = "http://host/path/boot.unity3d?id=1";
		Assert.Equal("http://host/path/boot.unity3d", WebUtils.GetFilename());
		Application.absoluteURL = "https://host:8443/path/boot.unity3d?id=1";
		Assert.Equal("https://host:8443", WebUtils.GetDomain());
		// In the editor GetDomain ignores absoluteURL; isEditor is reset after, since it is static
		// and other tests read it.
		Application.isEditor = true;
		Assert.Equal("http://localhost:8080", WebUtils.GetDomain());
		Application.isEditor = false;
	}
}
