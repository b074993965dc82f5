/*
 * Extends a player with a friends list that is searched linearly by uid; the first match wins and
 * a miss returns null.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace Social {
	public class LocalGameUser : GameUser {
		public List<GameUser> friends = new List<GameUser>();

		public GameUser GetFriend(string id) {
			foreach (GameUser friend in friends) {
				if (friend.uid == id) {
					return friend;
				}
			}
			return null;
		}
	}
}
