/*
 * Asks the owning FeedPostMenu to post the feed when clicked.
 */
using UnityEngine;

public class FeedPostButton : MenuElement
{
	public FeedPostMenu feedPostMenu{
		get{ return menuBase as FeedPostMenu; }
	}
	
	void OnClick()
	{
		feedPostMenu.TryPostFeed();
	}
}
