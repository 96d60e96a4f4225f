// Stand-in for the phone's native share sheet (the SocialConnector plug-in). Nothing is shared:
// it prints and records the text, address and image path it was given.
using System;
using System.Collections.Generic;

public static class SocialConnector
{
	/// <summary>Each share made, as text, address and image path, for the host to show.</summary>
	public static readonly List<string[]> shares = new List<string[]>();

	public static void Share(string text, string url, string textureUrl)
	{
		shares.Add(new[] { text, url, textureUrl });
		Console.WriteLine("share: " + text + " | " + url + " | " + textureUrl);
	}
}
