/*
 * Static registry of all penguin descriptions. RegisterPenguins must run first: it builds the list
 * in a fixed order, which every query follows, and also registers the penguins with the general
 * description database. Queries return fresh arrays, filter out hidden penguins for the shop, find
 * one by type, or count owned unlockable ones.
 */
using System.Collections.Generic;

public class PenguinDatabase {
	public static List<PenguinDescription> penguinDescriptions;

	public static void RegisterPenguins() {
		penguinDescriptions = new List<PenguinDescription>();
		penguinDescriptions.Add(new BeaverPenguinDescription(2008));
		penguinDescriptions.Add(new PurplePenguinDescription(2002));
		penguinDescriptions.Add(new NinjaPenguinDescription(2009));
		penguinDescriptions.Add(new YellowPenguinDescription(2003));
		penguinDescriptions.Add(new BlackPenguinDescription(2004));
		penguinDescriptions.Add(new PenzillaDescription(2005));
		penguinDescriptions.Add(new RobottoPenguinDescription(2006));
		penguinDescriptions.Add(new RedPenguinDescription(2001));
		penguinDescriptions.Add(new PlatypusPenguinDescription(2007));

		DescriptionDatabase.RegisterDescriptions(penguinDescriptions.ToArray());
	}

	public static PenguinDescription[] GetAllPenguinDescriptions() {
		return penguinDescriptions.ToArray();
	}

	public static PenguinDescription[] GetAllPenguinDescriptionsInShop() {
		return penguinDescriptions.FindAll(IsPenguinInShop).ToArray();
	}

	private static bool IsPenguinInShop(PenguinDescription penguinDescription) {
		return !penguinDescription.hideInShop;
	}

	public static PenguinDescription FindPenguinDescription<T>() {
		// Returns the first penguin of type T in list order, or null if none matches.
		PenguinDescription result = penguinDescriptions.Find(delegate(PenguinDescription arg) {
			return arg is T;
		});

		return result;
	}

	public static int CountUnlockedLockedPenguins(LocalPlayer player) {
		int count = 0;
		foreach (PenguinDescription penguin in penguinDescriptions) {
			// Free penguins with no unlock requirement are not counted, even when owned.
			if (penguin.IsPurchasable() || penguin.RequiresUnlock()) {
				if (player.OwnsItem(penguin)) {
					count++;
				}
			}
		}
		return count;
	}
}
