// Stand-in for the ads, more-games and share SDK (not its code): each call logs what it was asked.
using UnityEngine;

public class gameConfigs
{
	public static gameConfigs mee = new gameConfigs();
	public const string MENU_page = "menu";
	public const string LEVELCOMPLETE_page = "levelcomplete";
	public const string LEVELFAIL_page = "levelfail";

	public void runActions(string page)
	{
		Debug.Log("ads for the " + page + " page");
	}
}

public class GameConfigs2015
{
	public static void moreGames()
	{
		Debug.Log("more games");
	}

	public static void shareNew()
	{
		Debug.Log("share");
	}
}
