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
	
	/// <summary>
	/// OpenURL buttons open the configured address. The other buttons build a message that includes
	/// the current score and open the share page of the chosen platform.
	/// </summary>
	void OnClick () {
		if (type == Type.OpenURL) {
			Application.OpenURL (url);
		}
		else {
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
	/// Each opens the platform's web share page with the message.
	/// </summary>
	void PostToFacebook (string message) {
		// Both parts are percent-encoded so spaces, '#' and '&' in the text cannot break the query
		// string.
		Application.OpenURL ("https://www.facebook.com/sharer/sharer.php?u=" + System.Uri.EscapeDataString (url) + "&quote=" + System.Uri.EscapeDataString (message));
	}
	
	void PostToTwitter (string message) {
		Application.OpenURL ("https://twitter.com/intent/tweet?text=" + System.Uri.EscapeDataString (message));
	}
}
