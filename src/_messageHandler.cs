using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Queues messages and shows them one at a time on MessagePanel.me whenever nothing is busy.
/// Important messages go before waiting unimportant ones and show their icon. After a message that
/// ends the game, the main menu (level 5) is loaded.
/// </summary>
public class _messageHandler : MonoBehaviour {

	public static _messageHandler me;
	public UISprite icon;

	List<string[]> important = new List<string[]>();
	List<string[]> unimportant = new List<string[]>();
	bool endgame;
	_Main globs;

	void Awake(){
		me = this;
		globs = _Main.vars();
	}

	public static void NewMessage(string title, string body, string icon){
		NewMessage(title, body, icon, false);
	}

	public static void NewMessage(string title, string body, string icon, bool endsgame){
		me.important.Add(new string[]{title, body, icon, endsgame.ToString()});
	}

	public static void NewMessageUnimportant(string title, string body){
		me.unimportant.Add(new string[]{title, body});
	}

	void Update(){
		globs = _Main.vars();
		if(globs.busy){
			return;
		}
		if(endgame){
			endgame = false;
			Application.LoadLevel(5);
			return;
		}
		List<string[]> queue = important.Count > 0 ? important : unimportant;
		if(queue.Count == 0){
			return;
		}
		string[] next = queue[0];
		queue.RemoveAt(0);
		MessagePanel.me.title.text = next[0];
		MessagePanel.me.message.text = next[1];
		icon.gameObject.SetActive(queue == important);
		if(queue == important){
			icon.spriteName = next[2];
			endgame = next[3] == true.ToString();
		}
		globs.busy = true;
		MessagePanel.me.cycle();
	}
}
