/*
 * One selectable penguin. SetPenguinDescription stores its description and spawns a child sound
 * object. It must run before Start, which builds the penguin from the description, and before
 * PlaySound, which plays that sound object.
 */
using UnityEngine;
using Utils;

public class SelectionPenguinController : MonoBehaviour {
	public PenguinDescription penguinDescription;
	
	private GameObject soundObject;
	
	private void Start() {
		penguinDescription.SetupPenguin(gameObject);
	}
	
	public void SetPenguinDescription(PenguinDescription penguinDescription) {
		this.penguinDescription = penguinDescription;
		
		// create selection sound
		soundObject = GameObjectDatabase.instance.InstantiateGameObject(penguinDescription.soundName, gameObject.transform);
	}
	
	public void PlaySound() {
		AudioUtils.PlaySound(soundObject.audio, soundObject.audio.clip);
	}
}
