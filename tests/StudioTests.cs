/*
 * Build each management window's hierarchy in code, click its buttons and check globs and saved
 * data. Builders put every handler at the depth its scripts climb with parent lookups. Most of
 * them run time before returning, so setup has happened before any click. The windowcloser flag is
 * static, so each test resets it.
 */
using System;
using UnityEngine;
using Xunit;
using static Xunit.Assert;
using static UnityEngine.Host;

// Moving, promoting, selling shares, research, the staff list, training and team leaders.
public class StudioTests : GameTest {
	/// <summary>
	/// The static flag outlives a test, so clear it before each one.
	/// </summary>
	public StudioTests() { windowcloser.windowsopen = false; }

	static GameObject Btn(Transform p, Action a) { var b = Add<UIButton>(p); if (a != null) b.onClick.Add(new EventDelegate(a)); return b.gameObject; }
	/// <summary>
	/// Two nested children, for scripts that look two parents up.
	/// </summary>
	static Transform Deep(GameObject g) => Go(Go(g.transform).transform).transform;
	static Transform Scroll(GameObject g) { var s = Go(g.transform); s.AddComponent<UIPanel>(); s.AddComponent<UIScrollView>(); return s.transform; }
	static UIProgressBar[] Bars(Transform p) { var b = new UIProgressBar[4]; for (int i = 0; i < 4; i++) b[i] = Add<UIProgressBar>(p); return b; }
	static GameObject[] Nums(int n, Transform p, Action a) {
		var g = new GameObject[n];
		// Each button's mynumber is its index, which the shared handler reads.
		for (int i = 0; i < n; i++) (g[i] = Btn(p, a)).AddComponent<mynumber>().num = i;
		return g;
	}
	static bool On(GameObject g) => g.activeSelf;
	static bool En(GameObject c) => c.GetComponent<UIButton>().isEnabled;
	static GameObject Kid(Transform t, int i) => t.GetChild(i).gameObject;
	/// <summary>
	/// Make employee i active in a team, with salary 12.6, picture 7 and stat2 0.4.
	/// </summary>
	static void Hire(int i, string n, int team) { var g = globs; g.employeeactive[i] = true; g.names[i] = n; g.salary[i] = 12.6f; g.picnum[i] = 7; g.stat2[i] = 0.4f; g.employeeteam[i] = team; }

	static showmovebutton Mover() {
		var r = Root();
		var h = Add<movelocationwindowhandler>(r.transform);
		var w = Go(h.transform).transform;
		h.cost = Add<UILabel>(w);
		Btn(w, h.moveconfirm); Btn(w, h.DeactivateWindow);
		w.gameObject.SetActive(false);
		var b = Add<showmovebutton>(r.transform);
		// The fixture meets the first of each threshold: 60 weeks over 50, 3 games over 2 and 600
		// money over 500. 400 is what the move then costs.
		b.daycondition = new[] { 50, 100, 150 }; b.gamenumbercondition = new[] { 2, 4, 6 };
		b.waituntilmoney = new[] { 500, 1000, 2000 }; b.moneycondition = new[] { 400, 900, 1800 };
		r.SetActive(true);
		globs.weeks = 60; globs.ongamenumber = 3; globs.money = 600;
		// Run a little over a second so the button's check has run.
		Run(1.1f);
		return b;
	}

	[Fact]
	public void Moving() {
		LoadStudio();
		Host.levels[2] = () => Studio.Build();
		GameObject b = Mover().gameObject;
		True(On(b));
		Click(b);
		var m = movelocationwindowhandler.me;
		True(On(m.window)); False(On(b));
		// The confirm window pauses time and shows the 400 threshold as the cost.
		Equal("Cost: 400K", m.cost.text); Equal(0, Time.timeScale);
		Click(Kid(m.window.transform, 1));
		Equal(2, Host.loadedlevel); Equal(1, Time.timeScale);
		// 600 less 400 leaves 200; the move saves location 2 and reports achievement3 in full.
		Equal(200, globs.money); Equal(2, _SaveManager.LoadMain().location); Equal(100, Social.reported["achievement3"]);
	}

	[Fact]
	public void MoveButtonRules() {
		GameObject b = Mover().gameObject, w = movelocationwindowhandler.me.window;
		// Halving any one condition hides the button, and restoring it shows the button again.
		foreach (Action<float> a in new Action<float>[] { v => globs.weeks = v * 60, v => globs.ongamenumber = (int)(v * 3), v => globs.money = v * 600 }) {
			a(0.5f); Run(1.2f); False(On(b));
			a(1); Run(1.2f); True(On(b));
		}
		// An open move window hides the button.
		w.SetActive(true); Run(1.2f); False(On(b));
		w.SetActive(false); Run(1.2f); Click(b); Equal(0, Time.timeScale);
		// Child 2 is the cancel button, which restores time and closes the window.
		Click(Kid(w.transform, 2));
		Equal(1, Time.timeScale); Run(1.2f); False(On(w)); True(On(b));
		// At location 4 the button stays hidden even with every condition met.
		globs.location = 4; globs.weeks = globs.money = globs.ongamenumber = 9999; Run(1.2f); False(On(b));
		globs.location = 2; Run(1.2f); Click(b); Click(Kid(w.transform, 1));
		// Moving from location 2 loads level 3 and reports no achievement.
		Equal(3, Host.loadedlevel); Empty(Social.reported);
	}

	static promotehandler Promo(bool studio) {
		var r = Root();
		// The handler sits three levels below a window child of root, which it closes after a
		// purchase.
		var p = Add<promotehandler>(Deep(Go(r.transform)));
		p.isstudio = studio;
		p.translationkeys = new[] { "Ads", "TV", "Expo" };
		p.promocosts = new[] { 20, 50, 100 };
		p.mods = studio ? new[] { 1000f, 5000f, 20000f } : new[] { 0.1f, 0.3f, 0.5f };
		p.buttontext = Add<UILabel>(Btn(p.transform, p.Clicked).transform);
		p.rightarrow = Btn(p.transform, p.goright); p.leftarrow = Btn(p.transform, p.goleft);
		r.SetActive(true);
		return p;
	}

	[Fact]
	public void StudioPromotion() {
		var p = Promo(true);
		globs.weeks = 10;
		Click(p.rightarrow);
		Equal("TV\n$50K", p.buttontext.text);
		Click(p.buttontext.transform.parent.gameObject);
		Equal(50, globs.money); Equal(50, globs.monthothercost);
		// At week 10, TV's 5000 modifier gives about 5000 fans and an end date of 39.
		InRange(globs.fansnum, 4000, 6000); Equal(39, globs.promostudioenddates[1]);
		False(On(p.transform.parent.parent.parent.gameObject));
	}

	[Fact]
	public void FanPromotionRules() {
		globs.fansnum = 250000; globs.popularity = 0.9f; globs.money = 40;
		var p = Promo(false);
		GameObject buy = p.buttontext.transform.parent.gameObject;
		Step(); False(On(p.leftarrow)); True(On(p.rightarrow));
		Click(p.rightarrow);
		// With 250000 fans and fan mode, the TV price shown is 45 rather than its base 50.
		Equal("+TV\n$45K", p.buttontext.text);
		Click(buy);
		// With 40 money the button reports the shortfall and the window stays open.
		Equal("Not Enough Money", p.buttontext.text); True(On(p.transform.parent.parent.parent.gameObject));
		Click(p.rightarrow); Click(p.rightarrow); Step();
		// Position stops at 2, the last option, which hides the right arrow.
		Equal(2, p.position); True(On(p.leftarrow)); False(On(p.rightarrow));
		globs.money = 100; Click(p.leftarrow); Click(buy);
		// TV costs 45, leaving 55, and its 0.3 takes popularity from 0.9 to 1.
		Equal(55, globs.money); Equal(1, globs.popularity);
	}

	static sellsharemanager Shares(out investorwindow inv) {
		var r = Root();
		inv = Add<investorwindow>(r.transform);
		inv.panels = new[] { Go(inv.transform), Go(inv.transform) };
		inv.panels[0].SetActive(false);
		var s = Add<sellsharemanager>(Deep(inv.panels[1]));
		s.rightbutton = Btn(s.transform, s.right); s.leftbutton = Btn(s.transform, s.left); s.sellbutton = Btn(s.transform, s.Sell);
		s.amountshare = Add<UILabel>(s.transform); s.amountlabel = Add<UILabel>(s.transform); s.soldalready = Add<UILabel>(s.transform);
		// Each share sells for 25: three give 75, raising money from 100 to 175.
		s.sellamount = new[] { 25f, 50f, 100f };
		r.SetActive(true);
		Step();
		return s;
	}

	[Fact]
	public void SellingShares() {
		var s = Shares(out investorwindow inv);
		for (int i = 0; i < 3; i++) Click(s.rightbutton);
		Step();
		Equal("3 Shares", s.amountshare.text); Equal("$75 K", s.amountlabel.text);
		Click(s.sellbutton);
		Equal(175, globs.money); Equal(3, globs.soldshares);
		// Selling swaps the investor window back to panel 0.
		True(On(inv.panels[0])); False(On(inv.panels[1]));
	}

	[Fact]
	public void SharesStayWithin49() {
		globs.soldshares = 47;
		var s = Shares(out _);
		// At zero shares the left arrow hides and selling is disabled.
		False(On(s.leftbutton)); False(En(s.sellbutton));
		for (int i = 0; i < 3; i++) Click(s.rightbutton);
		Step();
		// With 47 sold only 2 more fit under 49, so the third click is ignored and the right arrow
		// hides.
		Equal(2, s.sharestosell); False(On(s.rightbutton)); True(En(s.sellbutton));
	}

	static Transform Research(out unlocktheme u) {
		var r = Root();
		var h = Add<ResearchWindowHandler>(r.transform);
		var y = Deep(h.gameObject);
		h.categories = new[] { Go(y), Go(y) };
		// Research items 20 and 21 sit in category 1, the one the test opens.
		for (int n = 20; n < 22; n++) { var a = Add<researchreferences>(h.categories[1].transform); a.researchnumber = n; a.gameObject.AddComponent<UIButton>(); }
		u = Add<unlocktheme>(r.transform); u.gameObject.AddComponent<UIButton>();
		r.SetActive(true);
		h.showcat(1);
		Step();
		return h.categories[1].transform;
	}

	[Fact]
	public void ResearchAndThemes() {
		globs.researchpoints = 40;
		var cat = Research(out unlocktheme u);
		Click(Kid(cat, 0));
		// Research 20 costs 20 points and makes 21 available.
		Equal(20, globs.researchpoints); True(_SaveManager.loadresearch(20));
		False(On(Kid(cat, 0))); True(On(Kid(cat, 1)));
		Click(u.gameObject);
		// A theme costs 10 points and unlocks the first locked one, theme 1.
		Equal(10, globs.researchpoints); True(globs.themesunlocked[1]); False(globs.themesunlocked[2]);
	}

	[Fact]
	public void ResearchAndThemeRules() {
		globs.researchpoints = 20;
		for (int i = 0; i < 32; i++) globs.themesunlocked[i] = i != 5;
		var cat = Research(out unlocktheme u);
		// 21 is not available before 20, so clicking it does nothing.
		True(En(Kid(cat, 0))); False(En(Kid(cat, 1)));
		Click(Kid(cat, 1)); Click(u.gameObject);
		// The unlock takes the only locked theme below 32, number 5.
		True(globs.themesunlocked[5]); False(globs.themesunlocked[32]); Equal(10, globs.researchpoints);
		// 9 points are one short of a theme.
		globs.researchpoints = 9; Step(); Click(u.gameObject); False(globs.themesunlocked[32]);
		globs.researchpoints = 10; Step(); Click(u.gameObject); Step();
		// Once theme 32 is unlocked, the unlock button hides.
		True(globs.themesunlocked[32]); False(On(u.gameObject));
	}

	// staff > window > panels > (scroll > list | x > y) > rows, buttons: the depths the scripts climb.
	static employeewindowhandler Staff() {
		GameObject r = Root(), prefabs = Root();
		var s = Add<employeewindowhandler>(r.transform);
		s.window = Go(s.transform);
		s.panels = new GameObject[7];
		// Only panel 0, the list, starts visible; the buttons under test open the others.
		for (int i = 0; i < 7; i++) (s.panels[i] = Go(s.window.transform)).SetActive(i == 0);
		var list = Add<viewemployeemainhandler>(Scroll(s.panels[0]));
		// The list starts with one placeholder child, so rows follow it.
		Go(list.transform);
		var row = Add<viewemployeetemplate>(prefabs.transform);
		row.bars = Bars(row.transform); row.pic = Add<UISprite>(row.transform); row.name = Add<UILabel>(row.transform);
		row.teambuttons = Nums(3, row.transform, row.updateteam); row.tasks = Nums(4, row.transform, row.updatetask);
		row.firebutton = Btn(row.transform, row.fireme); row.trainbutton = Btn(row.transform, row.trainme);
		list.template = row.gameObject; list.FirstToSpawn = new Vector3(0, 100, 0);
		var y = Deep(s.panels[3]);
		for (int i = 0; i < 4; i++) Btn(y, null).AddComponent<setemployeedatastat>().mystatnum = i;
		y = Deep(s.panels[4]);
		for (int i = 1; i < 4; i++) Btn(y, null).AddComponent<trainperson>().mytype = i;
		var apps = Add<viewteamleaderapplicants>(Scroll(s.panels[6]));
		Go(apps.transform);
		var lead = Add<leaderselectemplate>(prefabs.transform);
		lead.bars = Bars(lead.transform); lead.pic = Add<UISprite>(lead.transform); lead.nametext = Add<UILabel>(lead.transform);
		// Applicant rows are spaced 300 apart.
		apps.template = lead.gameObject; apps.gap = 300;
		s.window.SetActive(false);
		r.SetActive(true);
		s.ActivateWindow(); Step();
		return s;
	}
	/// <summary>
	/// The first grandchild of a panel: the scroll list or the inner y transform.
	/// </summary>
	static Transform In(GameObject panel) => panel.transform.GetChild(0).GetChild(0);
	static viewemployeetemplate Row(employeewindowhandler s, int i) => In(s.panels[0]).GetChild(i).GetComponent<viewemployeetemplate>();

	[Fact]
	public void EmployeeList() {
		Hire(2, "Bob", 0); globs.teamsunlocked[1] = true;
		var s = Staff();
		var list = In(s.panels[0]);
		Equal(3, list.childCount);
		var bob = Row(s, 2);
		Equal(-290, bob.transform.localPosition.y); Equal(0.4f, bob.bars[1].value);
		// Bob's salary of 12.6 shows rounded to 13.
		Equal("Bob | $13 K/Month", bob.name.text); Equal("7", bob.pic.spriteName);
		Click(bob.teambuttons[1]); Click(bob.tasks[2]);
		Equal(1, globs.employeeteam[2]); Equal(2, globs.employeetask[2]);
		// The current team's button is disabled, while the others stay enabled.
		False(En(bob.teambuttons[1])); True(En(bob.teambuttons[0]));
		// Row 1's fire button changes nothing visible here.
		Click(Row(s, 1).firebutton); True(On(s.panels[0]));
		Click(bob.firebutton);
		// Firing opens panel 5 with Bob's index stored as the employee in use.
		True(On(s.panels[5])); False(On(s.panels[0])); Equal(2, employeedatahandler.employeeinuse);
		// Rows are destroyed at the end of the frame, so only the placeholder is left after a
		// step.
		Equal(3, list.childCount); Step(); Equal(1, list.childCount);
	}

	[Fact]
	public void Training() {
		Hire(2, "Bob", 0); globs.stat2[2] = 0.9f;
		var s = Staff();
		Click(Row(s, 2).trainbutton); True(On(s.panels[3]));
		Click(Kid(In(s.panels[3]), 1));
		// Picking stat 1 stores it and opens the course panel.
		Equal(1, employeedatahandler.statinuse); True(On(s.panels[4]));
		var courses = In(s.panels[4]);
		Step();
		// Course 3 is disabled, so clicking it spends nothing.
		False(En(Kid(courses, 2))); True(En(Kid(courses, 1)));
		Click(Kid(courses, 2)); Equal(100, globs.money);
		Click(Kid(courses, 1));
		// Course 2 costs 40 and lifts Bob's 0.9 stat to 1, then the list panel returns.
		Equal(60, globs.money); Equal(1, globs.stat2[2]); Equal(0.3f, globs.stat2[0]);
		True(On(s.panels[0]));
	}

	static UILabel Leader() {
		var r = Root();
		var l = Add<selectteamleader>(r.transform);
		l.mynum = 1; l.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(l.SelectLeader));
		var label = Add<UILabel>(l.transform);
		r.SetActive(true);
		// Running briefly lets the label show the current leader.
		Run(0.2f);
		return label;
	}

	[Fact]
	public void TeamLeader() {
		Hire(2, "Bob", 1); Hire(3, "Ann", 1); Hire(4, "Cy", 1); globs.employeeactive[4] = false;
		var s = Staff();
		var l = Leader();
		Click(l.transform.parent.gameObject);
		True(On(s.panels[6]));
		var apps = In(s.panels[6]);
		// Three children: the placeholder, Bob and Ann; Cy is inactive and left out.
		Equal(3, apps.childCount);
		var ann = apps.GetChild(2).GetComponent<leaderselectemplate>();
		// Ann's row keeps her employee index 3 and sits 300 down, one gap.
		Equal(3, ann.mynum); Equal(-300, ann.transform.localPosition.y);
		Click(ann.gameObject);
		Equal(3, globs.teamleaders[1]); True(On(s.panels[0]));
		Run(0.2f);
		// The label updates on its next check.
		Equal("Ann", l.text);
	}

	[Fact]
	public void LeaderWhoLeftTheTeamIsCleared() {
		Hire(2, "Bob", 1); globs.teamleaders[1] = 2; globs.employeeteam[2] = 0;
		var l = Leader();
		// Bob moved to team 0, so the check clears team 1's leader and shows Select.
		Equal(-1, globs.teamleaders[1]); Equal("Select", l.text);
	}
}
