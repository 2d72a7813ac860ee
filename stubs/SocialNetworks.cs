// Stand-in for the share plug-in that MainMenuNew calls. No network: it writes what would be shared.
public static class SocialNetworks
{
	public static void ShareURL(string subject, string url)
	{
		UnityEngine.Engine.Log("Share: " + subject + " " + url);
	}
}
