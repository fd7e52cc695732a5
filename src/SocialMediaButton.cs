using UnityEngine;

public class SocialMediaButton : MonoBehaviour {
	public enum Platform {
		Twitter,
		Facebook
	}
	
	public enum Type {
		SendMessage,
		OpenURL
	}
	public Platform platform;
	public Type type;
	public string url = "http://water-utility.example/Education/";
	
	void OnClick () {
		if (type == Type.OpenURL) {
			Application.OpenURL (url);
		}
		else {
			// The share text counts points as saved items.
			string message = "I just saved " + Score.Points + " items from entering the wastewater system in #LetThePooThru by @CityWaterCo";
			if (platform == Platform.Facebook) {
				PostToFacebook (message);
			}
			if (platform == Platform.Twitter) {
				PostToTwitter (message);
			}
		}
	}
	
	/// <summary>
	/// Empty, so choosing SendMessage posts nothing.
	/// </summary>
	void PostToFacebook (string message) {
	}
	
	void PostToTwitter (string message) {
	}
}
