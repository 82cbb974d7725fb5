// Stand-in for the native share plug-in (SocialNetworks): nothing is posted; each share is recorded.
using System.Collections.Generic;

public static class SocialNetworks
{
	/// <summary>
	/// Every message shared, oldest first, as the text followed by the URL.
	/// </summary>
	public static readonly List<string> Shared = new List<string> ();

	public static void ShareURL (string text, string url)
	{
		Shared.Add ((text ?? string.Empty).TrimEnd () + " " + url);
	}
}
