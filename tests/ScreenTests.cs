/*
 * Build bare NGUI hierarchies in code for the hardware designer, online games panel, released
 * games browser, finance statement and review window, then click through them and check labels,
 * buttons and saved state. Helper methods create only the children and components each handler
 * reads, such as buttons whose mynumber tells a shared handler which one was clicked. Research
 * flags and saved records are written through _SaveManager before a window opens, since the
 * handlers read them when they refresh.
 */
using System;
using UnityEngine;
using Xunit;

public class ScreenTests : GameTest {
	// The last of n+1 new children of p.
	static Transform Nth(Transform p, int n) { Transform t = null; for (int k = 0; k <= n; k++) t = Go(p).transform; return t; }
	/// <summary>
	/// The label sits on a new child, which is where Text looks for it.
	/// </summary>
	static GameObject Labelled(Transform p) { var go = Go(p); Add<UILabel>(go.transform); return go; }
	static string Text(GameObject go, int child = 0) => go.transform.GetChild(child).gameObject.GetComponent<UILabel>().text;
	static bool Enabled(GameObject go) => go.GetComponent<UIButton>().isEnabled;
	static GameObject Button(Transform p, int num, Action a, bool label = false) {
		var b = (label ? Labelled(p) : Go(p)).AddComponent<UIButton>();
		// The number lets one handler, such as left or right, tell which of several identical
		// buttons fired.
		b.gameObject.AddComponent<mynumber>().num = num;
		b.onClick.Add(new EventDelegate(a));
		return b.gameObject;
	}
	/// <summary>
	/// Each number becomes a saved researchcomplete flag, marking that part as researched.
	/// </summary>
	static void Research(params int[] parts) { foreach (int n in parts) _SaveManager.Save(true, "researchcomplete" + n); }

	/// <summary>
	/// Wire a designer with four part fields, each with left and right arrows, plus three team
	/// buttons, a name input, an accept button and one cost label. Activating the window last lets
	/// the handler fill its fields.
	/// </summary>
	static HardwareHandler Designer(out GameObject window) {
		window = Root();
		window.AddComponent<createprojectwindowhandler>().window = window;
		var h = Add<HardwareHandler>(window.transform);
		h.nameval = Add<UIInput>(h.transform);
		h.nameval.onChange.Add(new EventDelegate(h.updatename));
		for (int i = 0; i < 4; i++) {
			h.fields[i] = Labelled(h.transform);
			h.larrows[i] = Button(h.transform, i, h.left);
			h.rarrows[i] = Button(h.transform, i, h.right);
		}
		h.teams = new GameObject[3];
		for (int i = 0; i < 3; i++) h.teams[i] = Button(h.transform, i, h.switchteams);
		h.acceptbutton = Button(h.transform, 0, h.startdev);
		h.costlabels = new[] { Add<UILabel>(h.transform) };
		window.SetActive(true);
		return h;
	}

	[Fact]
	public void HardwareDesignerStartsAConsole() {
		LoadStudio();
		Research(54, 55, 60, 66, 71);
		HardwareHandler h = Designer(out GameObject window);
		string[] parts = { "CPU 8 Bit", "GPU Basic", "RAM 64K", "Cartridge" };
		for (int i = 0; i < 4; i++) {
			Assert.Equal(parts[i], Text(h.fields[i]));
			// Only the CPU field has a second researched part, 55, so only its right arrow shows,
			// and no left arrow shows at the first option.
			Assert.Equal(i == 0, h.rarrows[i].activeSelf);
			Assert.False(h.larrows[i].activeSelf);
		}
		Host.Click(h.rarrows[0]);
		Assert.Equal(55, h.settings[0]);
		Assert.Equal("CPU 16 Bit", Text(h.fields[0]));
		Assert.True(h.larrows[0].activeSelf);
		Assert.False(h.rarrows[0].activeSelf);
		Host.Click(h.larrows[0]);
		Assert.Equal(54, h.settings[0]);
		// Accept stays disabled until a team is chosen.
		Assert.False(Enabled(h.acceptbutton));
		Host.Click(h.teams[0]);
		Assert.True(Enabled(h.acceptbutton));
		Assert.Equal("Cost: $470.00K", h.costlabels[0].text);
		h.nameval.value = "Boxy";
		globs.money = 1000;
		Host.Click(h.acceptbutton);
		// 1000 less the 470 cost leaves 530, and the cost is also booked as the month's other
		// cost.
		Assert.Equal(530, globs.money);
		Assert.Equal(470, globs.monthothercost);
		Assert.Equal(1, globs.hardwarenumber);
		Assert.Equal(4, globs.workingOnProject[0]);
		Assert.False(window.activeSelf);
		CustomHardware c = _SaveManager.LoadHardware(1);
		Assert.Equal("Boxy", c.name);
		Assert.Equal(new[] { 54, 60, 66, 71 }, c.settings);
		Assert.Equal(new[] { 3, 3, 3, 3 }, c.statrequirements);
		Assert.Equal(12, c.points);
		Assert.Equal(21.15f, c.licensefee, 3);
		float[] curve = { 0.2f, 0.45f, 0.8f, 1, 0.9f, 0.8f, 0.6f, 0.4f, 0.3f, 0.15f };
		// Yearly active users follow the fixed curve scaled from the 470 cost, and the test allows
		// a range between the two divisors.
		for (int i = 0; i < 10; i++)
			Assert.InRange(c.activeusersperyear[i], Mathf.CeilToInt(470 / 22.05f * curve[i]), Mathf.CeilToInt(470 / 11.05f * curve[i]));
		// Reopening and changing the CPU must leave the finished console's saved settings
		// untouched.
		window.SetActive(true);
		Host.Click(h.rarrows[0]);
		Assert.Equal(new[] { 54, 60, 66, 71 }, globs.hardware[0].settings);
	}

	[Fact]
	public void HardwareDesignerNeedsEveryPartAndTheMoney() {
		LoadStudio();
		Research(54, 60, 66);
		HardwareHandler h = Designer(out GameObject window);
		// Without part 71 the fourth field has no part, so accept stays off even with a team
		// picked.
		Assert.Equal("Research Required", Text(h.fields[3]));
		Host.Click(h.teams[0]);
		Assert.False(Enabled(h.acceptbutton));
		Research(71);
		// Toggling the window refreshes it so the newly saved research is read.
		window.SetActive(false);
		window.SetActive(true);
		Host.Click(h.teams[0]);
		Assert.True(Enabled(h.acceptbutton));
		Host.Click(h.acceptbutton);
		// With the 100 the fixture leaves, the 470 console cannot be paid for: nothing is spent or
		// saved, the team stays free and the window stays open.
		Assert.Equal(100, globs.money);
		Assert.Equal(0, globs.hardwarenumber);
		Assert.Equal(0, globs.workingOnProject[0]);
		Assert.True(window.activeSelf);
	}

	[Fact]
	public void CustomConsolesSellMonthlyUntilTheirEndDate() {
		LoadStudio();
		var sale = new CustomHardware { completed = true, forsale = true, endsaledate = 56 };
		// 120 yearly users give 10 units a sale: the test expects 10 after Weeks(28) and 20 after
		// Weeks(56), when the end date 56 takes the console off sale.
		sale.activeusersperyear[0] = 120;
		_SaveManager.SaveHardware(sale, 1);
		// A console still in development sells nothing.
		_SaveManager.SaveHardware(new CustomHardware { indevelopment = true, endsaledate = 0 }, 2);
		globs.hardwarenumber = 2;
		Weeks(28);
		Assert.Equal(10, _SaveManager.LoadHardware(1).unitssold);
		Assert.True(_SaveManager.LoadHardware(1).forsale);
		Weeks(56);
		Assert.Equal(20, _SaveManager.LoadHardware(1).unitssold);
		Assert.False(_SaveManager.LoadHardware(1).forsale);
		CustomHardware dev = _SaveManager.LoadHardware(2);
		Assert.Equal(0, dev.unitssold);
		Assert.True(dev.indevelopment);
	}

	[Fact]
	public void OnlineGamesPanelSetsUpkeepAndEndsTheSale() {
		Studio studio = LoadStudio();
		Studio.Release(1, "Star Colony Online", true);
		GameSaleHandler.me.mmogames[0].firstdaysalenumber = 10;
		GameObject root = Root();
		var cp = root.AddComponent<createprojectwindowhandler>();
		cp.window = root;
		cp.panels = new GameObject[12];
		// Only panel 10, the online games list, is active; panel 11 holds the details the list
		// switches to.
		for (int i = 0; i < 12; i++) (cp.panels[i] = Go(root.transform)).SetActive(i == 10);
		var p = cp.panels[10].AddComponent<mmopanelmanager>();
		p.mmobuttons = new[] { Button(p.transform, 0, p.mmochosen, true), Button(p.transform, 1, p.mmochosen, true) };
		var d = cp.panels[11].AddComponent<mmodetailsmanager>();
		d.upkeeplevel = Add<UILabel>(d.transform);
		d.createupdate = Button(d.transform, 0, () => { });
		d.leftar = Button(d.transform, 0, d.left);
		d.rightar = Button(d.transform, 0, d.right);
		root.SetActive(true);
		Assert.Equal("Star Colony Online", Text(p.mmobuttons[0]));
		Assert.False(p.mmobuttons[1].activeSelf);
		Host.Click(p.mmobuttons[0]);
		Assert.True(cp.panels[11].activeSelf);
		Assert.False(cp.panels[10].activeSelf);
		// With firstdaysalenumber 10 the basic level shows 56; two steps right reach premium at
		// 127, where the right arrow hides.
		Assert.Equal("Basic Support\n$56.00K / Month", d.upkeeplevel.text);
		Assert.False(d.leftar.activeSelf);
		Host.Click(d.rightar);
		Host.Click(d.rightar);
		Assert.Equal("Premium Support\n$127.00K / Month", d.upkeeplevel.text);
		Assert.False(d.rightar.activeSelf);
		Host.Click(d.leftar);
		// Stepping back to level 1 sets the game's cost to 83 and saves the level.
		Assert.Equal(83, GameSaleHandler.me.mmogames[0].monthlyupkeepcost, 3);
		Assert.Equal(1, _SaveManager.LoadGSH().mmogames[0].upkeeplevel);
		Assert.True(Enabled(d.createupdate));
		// Team 1 busy on another project disables the update button when the details reopen.
		globs.workingOnProject[1] = 5;
		cp.changepanel2(10);
		Host.Click(p.mmobuttons[0]);
		Assert.False(Enabled(d.createupdate));
		// Ending the sale frees team 1, clears the slot and the game, closes the window and posts
		// an off sale message.
		d.removeconfirm();
		Assert.Equal(0, globs.workingOnProject[1]);
		Assert.False(GameSaleHandler.me.mmoonsale[0]);
		Assert.Equal(-1, GameSaleHandler.me.mmogamesinprogress[0]);
		Assert.Null(GameSaleHandler.me.mmogames[0]);
		Assert.False(root.activeSelf);
		Host.Step();
		Assert.Equal("Star Colony Online", studio.title.text);
		Assert.StartsWith("is off sale.", studio.message.text);
	}

	[Fact]
	public void ReleasedGamesBrowserPagesThroughReleases() {
		LoadStudio();
		GameObject root = Root();
		var s = root.AddComponent<salesinfo>();
		s.window = Nth(root.transform, 0).gameObject;
		Add<UIScrollView>(Nth(s.window.transform, 5));
		s.leftar = Button(root.transform, 0, s.left);
		s.rightar = Button(root.transform, 0, s.right);
		s.textobj = new UILabel[7];
		for (int i = 0; i < 7; i++) s.textobj[i] = Add<UILabel>(root.transform);
		s.sliders = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			s.sliders[i] = Add<UISlider>(root.transform).gameObject;
			Add<UILabel>(Nth(Nth(s.sliders[i].transform, 2), 1));
		}
		// The browser window starts closed, while root must be active so its scripts run.
		s.window.SetActive(false);
		root.SetActive(true);
		Host.Step();
		s.ActivateWindow();
		// With no releases the first label says so.
		Assert.Equal("No Games Released!", s.textobj[0].text);
		s.ActivateWindow();
		Studio.Release(0, "Castle Run", false);
		Weeks(30);
		Studio.Release(1, "Star Colony Online", true);
		Weeks(2);
		s.ActivateWindow();
		Host.Step();
		// The browser opens on the latest release, so its left arrow leads to the older one.
		Assert.Equal("Star Colony Online", s.textobj[0].text);
		Assert.Equal("2/3/1970", s.textobj[2].text);
		MMOGameSaleNumbers m = _SaveManager.MMOLoadGSN(1);
		Assert.NotEqual(0, m.totalexpenses);
		// The profit shown subtracts 150 and the running expenses from total money.
		Assert.Equal("$" + (m.totalmoney - 150 - m.totalexpenses).ToString("N2") + "K", s.textobj[5].text);
		Assert.True(s.leftar.activeSelf);
		Assert.False(s.rightar.activeSelf);
		Host.Click(s.leftar);
		Host.Step();
		Assert.False(s.leftar.activeSelf);
		Assert.True(s.rightar.activeSelf);
		string[] shown = { "Castle Run", "8.0", "1/1/1970", "Adventure/Zombies", "Vertex 1", "$" + (_SaveManager.LoadGSN(0).totalmoney - 150).ToString("N2") + "K", "Bad Combo" };
		for (int i = 0; i < 7; i++) Assert.Equal(shown[i], s.textobj[i].text);
	}

	[Fact]
	public void FinanceStatementShowsSavedAndRunningYears() {
		// Year 1 figures are read from saved keys ending in the year number.
		_SaveManager.Save(50f, "monthgamerev1");
		_SaveManager.Save(20f, "monthsalary1");
		_SaveManager.Save(45f, "monthothercost1");
		// With weeks at 400, column 2 is the running year and shows the live globs totals.
		globs.weeks = 400;
		globs.monthgamerev = 40;
		globs.monthsalary = 10;
		GameObject root = Root();
		var w = root.AddComponent<monthlystatementwindowhandler>();
		GameObject window = Go(root.transform);
		Transform view = Add<UIScrollView>(window.transform).transform;
		var cols = new salescolumn[2];
		for (int y = 0; y < 2; y++) {
			var c = cols[y] = Add<salescolumn>(view);
			c.gameObject.AddComponent<UIDragScrollView>();
			c.myyear = y + 1;
			c.textobj = new UILabel[9];
			for (int k = 0; k < 9; k++) c.textobj[k] = Add<UILabel>(c.transform);
		}
		window.SetActive(false);
		root.SetActive(true);
		Host.Step();
		foreach (var c in cols) c.startme();
		w.ActivateWindow();
		UILabel[] past = cols[0].textobj, now = cols[1].textobj;
		Assert.Equal("1970", past[0].text);
		Assert.Equal("$50.00K", past[1].text);
		Assert.Equal("$20.00K", past[5].text);
		Assert.Equal("$45.00K", past[7].text);
		// 50 less 20 and 45 gives -15, shown in red; the currency format follows the current
		// culture.
		Assert.Equal((-15f).ToString("C2") + "K", past[8].text);
		Assert.Equal(Color.red, past[8].color);
		Assert.Equal("$40.00K", now[1].text);
		// 40 less 10 gives 30, shown in black.
		Assert.Equal(30f.ToString("C2") + "K", now[8].text);
		Assert.Equal(Color.black, now[8].color);
		w.DeactivateWindow();
		globs.monthgamerev = 5;
		// Reopening re-reads globs: 5 less 10 turns the running year red.
		w.ActivateWindow();
		Assert.Equal("$5.00K", now[1].text);
		Assert.Equal(Color.red, now[8].color);
	}

	[Fact]
	public void ReviewScoresShowAndPauseTheGame() {
		_SaveManager.Save(new newgamehandler { gamename = "Castle Run", reviews = new float[] { 7, 8, 6, 9 }, reviewtext = new[] { "Fun", "Solid", "Meh", "Superb" } }, 3);
		GameObject root = Root();
		var r = root.AddComponent<reviewscorewindowhandler>();
		Go(root.transform).SetActive(false);
		r.Reviews = new GameObject[4];
		for (int i = 0; i < 4; i++) { r.Reviews[i] = Labelled(root.transform); Add<UILabel>(r.Reviews[i].transform); }
		r.header = Add<UILabel>(root.transform);
		r.averagescore = Add<UILabel>(root.transform);
		root.SetActive(true);
		Host.Step();
		r.ActivateWindow(3);
		GameObject window = root.transform.GetChild(0).gameObject;
		Assert.True(window.activeSelf);
		// Opening the window stops time until it closes.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("Castle Run", r.header.text);
		Assert.Equal("6 / 10", Text(r.Reviews[2]));
		Assert.Equal("Meh", Text(r.Reviews[2], 1));
		// The mean of 7, 8, 6 and 9 is 7.5.
		Assert.Equal("Score: 7.5 / 10", r.averagescore.text);
		r.DeactivateWindow();
		Assert.False(window.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}
}
