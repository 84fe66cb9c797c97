// The start: plays Unity's part for the studio level. It builds the level's objects in code and wires
// them as the scene would, puts one retail and one online game on sale and runs the clock.
// Usage: dotnet run --project example -- [WEEKS]
using System;
using UnityEngine;

public class Studio {

	/// <summary>
	/// Build sets this each time it runs, so after a level load it holds that level's widgets for
	/// Main, Report and Frame.
	/// </summary>
	public static Studio current;
	public UILabel date, money, trend, title, message;
	public UIProgressBar popularity;
	public sidebarsaleinfomanager[] sides = new sidebarsaleinfomanager[8];
	public GameObject ticker, ratewindow, expowindow;

	/// <summary>
	/// Makes a child of parent named name and returns its T, taking one the new object already
	/// carries before adding another.
	/// </summary>
	static T Add<T>(string name, Transform parent) where T : Component, new() {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	static UIProgressBar[] Bars(Transform parent, int count) {
		UIProgressBar[] bars = new UIProgressBar[count];
		for (int i = 0; i < count; i++) bars[i] = Add<UIProgressBar>("bar" + i, parent);
		return bars;
	}

	/// <summary>The studio level (levels 1 to 4: the level number is the location).</summary>
	public static Studio Build() {
		Studio s = current = new Studio();
		GameObject root = new GameObject("studio");
		// The root stays inactive while the tree is wired so that no Awake runs before its fields
		// are set; activating it at the end wakes every child at once.
		root.SetActive(false);
		Transform r = root.transform;
		Add<staticglobs>("staticglobs", r);
		Add<GameSaleHandler>("GameSaleHandler", r);
		s.date = Add<UILabel>("date", r);
		s.date.gameObject.AddComponent<UpdateDateText>();
		s.money = Add<UILabel>("money", r);
		s.money.gameObject.AddComponent<UpdateMoneyText>();
		s.trend = Add<UILabel>("trend", r);
		s.trend.gameObject.AddComponent<trends>();
		s.popularity = Add<UIProgressBar>("popularity", r);
		s.popularity.gameObject.AddComponent<popbarhandler>();

		sidesalemanager sidebar = Add<sidesalemanager>("sidebar", r);
		// The sidebar holds the same eight sides as GameObjects, index for index with s.sides.
		sidebar.sides = new GameObject[8];
		for (int i = 0; i < 8; i++) {
			sidebarsaleinfomanager side = s.sides[i] = Add<sidebarsaleinfomanager>("side" + i, sidebar.transform);
			side.name = Add<UILabel>("name", side.transform);
			side.total = Add<UILabel>("total", side.transform);
			side.bars = Bars(side.transform, 8);
			sidebar.sides[i] = side.gameObject;
		}

		_messageHandler messages = Add<_messageHandler>("messages", r);
		messages.icon = Add<UISprite>("icon", messages.transform);
		MessagePanel panel = Add<MessagePanel>("messagepanel", r);
		panel.gameObject.AddComponent<UIPanel>();
		s.title = panel.title = Add<UILabel>("title", panel.transform);
		s.message = panel.message = Add<UILabel>("message", panel.transform);

		s.ticker = Add<ScrollPanelManager>("ticker", r).gameObject;
		for (int i = 0; i < 4; i++) Add<UIPanel>("tickerpanel" + i, s.ticker.transform);

		salesinfopane pane = Add<salesinfopane>("salesinfopane", r);
		pane.gameObject.AddComponent<UIPanel>();
		pane.bars = Bars(pane.transform, 8);
		pane.expensebars = Bars(pane.transform, 8);
		pane.GameName = Add<UILabel>("gamename", pane.transform);
		pane.totalMoney = Add<UILabel>("totalmoney", pane.transform);
		pane.prevmoney = Add<UILabel>("prevmoney", pane.transform);
		pane.managementtypetext = Add<UILabel>("managementtype", pane.transform);
		pane.monthlyexpensestext = Add<UILabel>("monthlyexpenses", pane.transform);

		Add<CustomHardwareSaleManager>("customhardware", r);
		ExpoWindow expo = Add<ExpoWindow>("expo", r);
		s.expowindow = new GameObject("expowindow");
		s.expowindow.transform.parent = expo.transform;
		// Hidden until ExpoWindow.ActivateWindow, which shows the expo object's first child, this
		// one.
		s.expowindow.SetActive(false);
		OnlineHandler online = Add<OnlineHandler>("online", r);
		online.ratewindow = s.ratewindow = new GameObject("ratewindow");
		online.ratewindow.transform.parent = online.transform;
		// Hidden until OnlineHandler.rateappdialog shows it; rateapplink opens storeurl.
		online.ratewindow.SetActive(false);
		online.storeurl = "https://store.example/studio";

		root.SetActive(true);
		return s;
	}

	/// <summary>
	/// Puts game n on sale as the release code does: its design and sale numbers saved, then the
	/// retail slot through Loadgame, or online slot 0 and its on-sale flag.
	/// </summary>
	public static void Release(int n, string name, bool mmo) {
		_Main globs = _Main.vars();
		newgamehandler game = new newgamehandler();
		game.gamename = name;
		game.genre = 1;
		game.theme = 2;
		game.platforms[0] = 0;
		game.reviews = new float[] { 8, 7, 9, 8 };
		game.overallrev = 8;
		game.expenses = 150;
		game.mmo = mmo;
		game.released = true;
		// Truncated to whole weeks, so a release at week 3.7 records day 3.
		game.releaseday = (int)globs.weeks;
		game.myprojectnumber = n;
		_SaveManager.Save(game, n);
		globs.ongamenumber = n;
		if (mmo) {
			MMOGameSaleNumbers numbers = new MMOGameSaleNumbers();
			numbers.gamenum = n;
			numbers.startmoney = 300;
			numbers.decayrate = 0.99f;
			numbers.startsaledate = (int)globs.weeks;
			_SaveManager.Save(numbers, n);
			// Online games always take slot 0, so a second online release replaces the first;
			// ScrollPanelManager gives slot 0 its ticker turn only while both of these are set.
			GameSaleHandler.me.mmogamesinprogress[0] = n;
			GameSaleHandler.me.mmoonsale[0] = true;
			GameSaleHandler.me.upd();
		} else {
			GameSalesNumbers numbers = new GameSalesNumbers();
			numbers.gamenum = n;
			numbers.startmoney = 300;
			numbers.decayrate = 0.98f;
			numbers.startsaledate = (int)globs.weeks;
			_SaveManager.Save(numbers, n);
			GameSaleHandler.me.Loadgame(n);
		}
	}

	/// <summary>
	/// Popularity prints to three decimals, so 0.5 shows as 0.500; inactive sides are left out.
	/// </summary>
	void Report() {
		Console.WriteLine("date " + date.text + " | money " + money.text + " | trend " + trend.text + " | popularity " + popularity.value.ToString("0.000"));
		foreach (sidebarsaleinfomanager side in sides)
			if (side.gameObject.activeSelf) Console.WriteLine("  " + side.name.text + " " + side.total.text);
	}

	static void Main(string[] args) {
		// Defaults to 56 weeks, two reports at 28-week steps; a non-numeric argument throws from
		// int.Parse.
		int weeks = args.Length > 0 ? int.Parse(args[0]) : 56;
		// Must come first: it clears the level builders and points saves at a fresh temporary
		// folder, so levels registered before it would be lost.
		Host.Reset();
		// Every studio level index runs the same Build, so LoadLevel(1) below creates the studio
		// and sets current.
		for (int level = 1; level <= 4; level++) Host.levels[level] = () => Build();
		Application.LoadLevel(1);
		Release(0, "Castle Run", false);
		Release(1, "Star Colony Online", true);
		_Main globs = _Main.vars();
		string shown = null;
		int start = (int)globs.weeks;
		// A week is two seconds of game time; the labels refresh within a third of a second after it turns.
		while (globs.weeks < start + weeks) {
			// The week before this frame, to tell when the clock ticks over.
			float week = globs.weeks;
			Frame(ref shown);
			// Reports when the week has just changed and is a multiple of 28 past start, or the
			// last week: with start 0 and 56 weeks, at weeks 28 and 56. The four extra 0.1-second
			// frames give 0.4 seconds, past the labels' third of a second.
			if (globs.weeks != week && ((globs.weeks - start) % 28 == 0 || globs.weeks == start + weeks)) {
				for (int i = 0; i < 4; i++) Frame(ref shown);
				current.Report();
			}
		}
		Host.Quit();
	}

	/// <summary>
	/// Advances one 0.1-second frame and prints the message panel once per new text while something
	/// is busy and the title is non-empty.
	/// </summary>
	static void Frame(ref string shown) {
		Host.Step();
		string text = current.title.text + ": " + current.message.text;
		// The ticker also sets busy for the sales pane while the panel still holds the last
		// message; comparing with shown keeps that text from printing twice, and newlines become
		// spaces.
		if (_Main.vars().busy && text != shown && current.title.text.Length > 0) Console.WriteLine("message - " + (shown = text).Replace("\n", " "));
	}
}
