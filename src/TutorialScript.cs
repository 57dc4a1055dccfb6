/*
 * Shows a fixed set of tutorial pages one at a time in a UI text element, then switches to the
 * game scene. Start fills the pages and shows the first one. The nextPage and skip methods are
 * public so that outside callers can step through the pages or leave early; both share the page
 * index and page array.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialScript : MonoBehaviour {

	/// <summary>
	/// Text element that displays each page; Start writes to it without a check, so it must be
	/// assigned before the scene runs.
	/// </summary>
	public Text message;

	string[] messageText;
	/// <summary>
	/// Index of the page on screen; it starts at the int default of 0, matching the page Start
	/// shows.
	/// </summary>
	int currentPage;

	void Start () {
		// The array size must match the number of pages filled in, since nextPage uses Length to
		// detect the end.
		messageText = new string[5];
		messageText[0] = "RPS Wumpus\nPrototype\n\nJ. Doe 2015\n\nThank you for agreeing to give me feedback on this game prototype.\nPlease read these messages carefully as they will explain some important things to note.";
		messageText[1] = "Please note that this version of the game WILL generate levels that are totally unfair and often impossible to solve.\nI wanted to test the core mechanics, and thus did not put much effort into generating fair and balanced levels for this test, so these ones are very random and sometimes more than a little bit broken. If you get stuck, you can generate a new level from the menu.\n\nAlso, the graphics are just placeholders, and while some effort has gone into making the dungeon feel suitably gloomy, the other art is very basic.";
		messageText[2] = "You are in a dungeon, and your objective is to stalk and kill the monsters that live in the dungeon.\n\nOnly when all the monsters are dead will you be victorious.\nThe monsters are dangerous, and you must catch them by surprise, or they will kill you.\nThe monsters are resilient, so you must use the right weapons, or they will kill you.\nThe monsters are sneaky, so you must be confident in your attack, or they will hear you.";
		messageText[3] = "I would appreciate it if you would take the time to keep playing until you manage to win at least one game before giving feedback.\n\nWhile I understand that this type of game may not be of interest to everyone, I would like to understand:\n1) How long and how much effort it takes you to understand the mechanics.\n2) How engaging you find the process of learning the mechanics.\n3) How interesting / fun the gameplay is once you have worked out the mechanics.";
		messageText[4] = "I hope you enjoy playing this game, and I apologise in advance if you do not.\n\nHonest and detailed feedback is incredibly valuable to me, because I am trying to decide if this is worth turning into a fully fleshed out game or not. Please do not be afraid of offending me or telling me it is rubbish (but please do try to tell me *WHY* you think it is rubish, or why you think it is brilliant).\n\nThank you for your input, and good luck.";
		message.text = messageText[0];
	}

	/// <summary>
	/// Loads the game scene by name straight away, from any page.
	/// </summary>
	public void skip (){
		Application.LoadLevel("RPSWumpus");
	}

	/// <summary>
	/// Moves forward one page, or loads the game after the last page instead of reading past the
	/// array. For example, on page 4 the index becomes 5, which equals Length, so skip runs.
	/// </summary>
	public void nextPage(){
		currentPage++;
		if(currentPage == messageText.Length){
			skip();
		}
		else{
			message.text = messageText[currentPage];
		}
	}
}
