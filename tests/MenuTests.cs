/*
 * Drives menu and interface scripts without loading a level. Each test builds bare game objects
 * holding only the components a script uses and wires the script's fields by hand. It then works
 * them through Host.Click, Host.Key, Host.Step and Host.Run. Finally it checks labels, active
 * flags, Time.timeScale, saved values, and what Social and Host.openedurls recorded. Static state
 * such as the music and window flags is set or cleared by the tests themselves where they depend
 * on it.
 */
using System.Linq;
using PathologicalGames;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
	/// <summary>
	/// Treats doubles within 1e-4 as equal; GetHashCode returns 0 for every value, so values that
	/// are equal within the tolerance also hash alike and always reach Equals.
	/// </summary>
	class Tol : System.Collections.Generic.IEqualityComparer<double> {
		public bool Equals(double a, double b) => System.Math.Abs(a - b) < 1e-4;
		public int GetHashCode(double a) => 0;
	}
	/// <summary>
	/// Hides GameTest's Go: a null parent leaves a root object, and on false leaves it inactive so
	/// its scripts wait until it is switched on.
	/// </summary>
	static GameObject Go(GameObject parent = null, bool on = true) {
		var g = new GameObject();
		g.transform.parent = parent?.transform;
		g.SetActive(on);
		return g;
	}
	static T Add<T>(GameObject parent = null) where T : Component, new() => Go(parent).AddComponent<T>();
	/// <summary>
	/// Builds n parentless objects, inactive by default, used as panels, pages and menu buttons
	/// whose activeSelf the tests read.
	/// </summary>
	static GameObject[] Gos(int n, bool on = false) => Enumerable.Range(0, n).Select(i => Go(null, on)).ToArray();
	// A button whose child 0 carries the icon sprite and the label.
	static T Button<T>() where T : Component, new() {
		var g = Go();
		Add<UISprite>(g).gameObject.AddComponent<UILabel>();
		g.AddComponent<UIButton>();
		return g.AddComponent<T>();
	}
	/// <summary>
	/// Reads the sprite on child 0, the child that Button gives every button.
	/// </summary>
	static string Icon(Component b) => b.transform.GetChild(0).GetComponent<UISprite>().spriteName;
	/// <summary>
	/// Two one-second clips; the Host.Step runs one frame so the player's start-up code has run
	/// before the test uses it.
	/// </summary>
	static mymusicplayer Player() {
		var p = Add<mymusicplayer>();
		p.MpPlayer = p.gameObject.AddComponent<AudioSource>();
		p.clips = new[] { new AudioClip("a", 1), new AudioClip("b", 1) };
		Host.Step();
		return p;
	}

	/// <summary>
	/// Static so the tests can compare textures with the array the last Card call built.
	/// </summary>
	static Texture2D[] pics;
	// A platform card in the project window, shown for platform num in week 400 (year 1).
	static platformabouttemplate Card(int num) {
		Add<staticglobs>();
		var w = Add<createprojectwindowhandler>();
		w.panels = Gos(3);
		w.scrollstatic = Add<UIScrollView>();
		globs.weeks = 400;
		// Forty textures named con0 to con39, so a card for platform num is expected to show
		// pics[num].
		pics = Enumerable.Range(0, 40).Select(i => new Texture2D("con" + i)).ToArray();
		var card = Add<platformabouttemplate>();
		card.gameObject.AddComponent<UIDragScrollView>();
		// This child, carrying selectplatform, is child 0 of the card and is what the tests click
		// as the pick.
		Add<UIDragScrollView>(card.gameObject).gameObject.AddComponent<selectplatform>();
		card.pics = pics; card.thepic = Add<UITexture>(); card.name = Add<UILabel>(); card.marketshare = Add<UILabel>(); card.fee = Add<UILabel>();
		card.mynum = num;
		card.Start2();
		return card;
	}
	static string Text(platformabouttemplate c) => c.name.text + "|" + c.marketshare.text + "|" + c.fee.text;

	[Fact]
	public void DesignPicksFillTheProject() {
		var card = Card(1);
		var w = createprojectwindowhandler.me;
		var pick = card.transform.GetChild(0).gameObject;
		newgamehandler.reset();
		var blank = new Texture2D("blank");
		// Expected card text and picture for platform 1 in week 400.
		Assert.Equal("Pulse Box|Sold: 498K Units|License Fee: $329K", Text(card));
		Assert.Same(pics[1], card.thepic.mainTexture);
		var slots = Enumerable.Range(0, 3).Select(i => Add<platformbuttonhandler>()).ToArray();
		// Three slot handlers numbered 0 to 2 that show the blank texture when their slot holds no
		// platform.
		for (int i = 0; i < 3; i++) { slots[i].mynum = i; slots[i].pics = pics; slots[i].nullpic = blank; slots[i].consolepic = Add<UITexture>(); slots[i].name = Add<UILabel>(); }
		newgamehandler.me.selectingplatform = 2;
		// With slot 2 being chosen and panel 2 open, the click is expected to put panel 1 back and
		// hide panel 2.
		w.changepanel2(2);
		Host.Click(pick);
		Assert.True(w.panels[1].activeSelf && !w.panels[2].activeSelf);
		// Saved under 4 so that a custom card with mynum 4 puts "Orb" into slot 0.
		_SaveManager.SaveHardware(new CustomHardware { name = "Orb" }, 4);
		card.customcon = true; card.mynum = 4;
		newgamehandler.me.selectingplatform = 0;
		Host.Click(pick);
		Host.Step();
		var g = newgamehandler.me;
		// Slot 0 holds custom hardware 4, slot 1 stays unset at -1, and slot 2 keeps platform 1
		// from the first click; only the non-custom slot shows a platform picture.
		Assert.Equal(new[] { 4, -1, 1 }, g.platforms);
		Assert.Equal(new[] { true, false, false }, g.customplatform);
		Assert.Equal("Orb||Pulse Box", string.Join("|", slots.Select(s => s.name.text)));
		Assert.Equal(new Texture[] { blank, blank, pics[1] }, slots.Select(s => s.consolepic.mainTexture));
		card.customcon = false; card.mynum = 1;
		// Clicking the built-in card again while slot 0 is selected replaces the custom entry's
		// label.
		Host.Click(pick);
		Host.Step();
		Assert.Equal("Pulse Box", slots[0].name.text);

		var theme = Add<genrebutton>();
		theme.mynumber = 3;
		theme.gameObject.AddComponent<themepickonclick>();
		globs.themeorder[3] = 7;
		Host.Click(theme.gameObject);
		g.selectingtheme = 1; globs.themeorder[3] = 9;
		// The theme button maps its mynumber 3 through themeorder: the first click fills theme
		// with 7, and after selectingtheme is set to 1 the second fills theme2 with 9.
		Host.Click(theme.gameObject);
		var seq = Add<sequelboxonclick>();
		seq.mynum = 5;
		Host.Click(seq.gameObject);
		w.gotolastobject = true;
		Host.Click(Add<updatelastobject>().gameObject);
		// The sequel box sets sequel with its mynum 5, and updatelastobject clears the window's
		// gotolastobject flag.
		Assert.Equal((7, 9, true, 5, false), (g.theme, g.theme2, g.sequel, g.sequelgamenumber, w.gotolastobject));
	}

	[Fact]
	public void CardFeeGrowsOnlyForPlatformOneAndLateYearsReadTheLastColumn() {
		var card = Card(0);
		Assert.Equal("Vertex 1|Sold: 449K Units|License Fee: $20K", Text(card));
		// 336 weeks a year for sixty years gives week 20160; per the test name, a year this late
		// reads the last column of the card table.
		globs.weeks = 336 * 60;
		card.mynum = 11;
		card.Start2();
		Assert.Equal("Nimbus Pro|Sold: 602K Units|License Fee: $300K", Text(card));
	}

	[Fact]
	public void MainMenuPagesFadeMoveReloadAndDelete() {
		var m = Add<MainMenuController>();
		// Three visible panels start at alpha 0 with offsets 0, -800 and -1600; the 1.1 seconds of
		// Run lets the opening fade settle before the page button is pressed.
		m.panels = Gos(3, true);
		foreach (var p in m.panels) p.AddComponent<UIPanel>().alpha = 0;
		m.offsets = new[] { Vector3.zero, new Vector3(-800, 0), new Vector3(-1600, 0) };
		m.mainpanel = Go();
		Host.Run(1.1f);
		var b = Add<MenuOnClickScript>();
		b.gotothispage = 2;
		Host.Click(b.gameObject);
		Host.Run(0.5f);
		// Half a second into the change, page 0 is expected to be halfway faded.
		Assert.Equal(0.5f, m.panels[0].GetComponent<UIPanel>().alpha, 3);
		Host.Run(0.6f);
		Assert.Equal(new float[] { 0, 0, 1 }, m.panels.Select(p => p.GetComponent<UIPanel>().alpha));
		// When the fade ends only page 2 is shown, and the main panel sits at that page's offset
		// of -1600.
		Assert.Equal(-1600, m.mainpanel.transform.localPosition.x);
		int loads = 0;
		// Counts loads of level 5; the resetmain click and the home button each cause one, giving
		// 2.
		Host.levels[5] = () => loads++;
		b.resetmain = true;
		Host.Click(b.gameObject);
		var home = Add<GoHomeButton>(Go());
		globs.money = 777;
		Host.Click(home.gameObject);
		Host.Step();
		// The home button is expected to be gone after the next frame, because objects are removed
		// at the end of a frame.
		Assert.Equal(2, loads); Assert.True(home == null);
		Assert.Equal(777, _SaveManager.LoadMain().money);
		// Saves into slot 2 and deletes it; slot 0's save must survive, and money is expected to
		// return to 100.
		MainMenuController.SaveSlotInUse = 2;
		_SaveManager._save();
		m.DeleteFile();
		Assert.Null(_SaveManager.LoadMain());
		Assert.Equal(100, globs.money);
		MainMenuController.SaveSlotInUse = 0;
		Assert.NotNull(_SaveManager.LoadMain());
	}

	[Fact]
	public void PauseKeepsTimeStoppedAndRestoresSpeed() {
		var h = Add<pausewindowhandler>();
		// Gives the handler an inactive child before its first frame.
		Go(h.gameObject, false);
		h.panels = Gos(2);
		Host.Step();
		// Speed is doubled before pausing, so closing the window must bring back the scale of 3
		// rather than 1.
		SpeedControls.statdouble();
		h.gotwo();
		h.ActivateWindow();
		Assert.True(h.window.activeSelf && h.panels[0].activeSelf && !h.panels[1].activeSelf && Time.timeScale == 0);
		h.gotwo();
		Assert.True(h.panels[1].activeSelf && !h.panels[0].activeSelf);
		h.goone();
		Assert.True(h.panels[0].activeSelf && !h.panels[1].activeSelf);
		h.DeactivateWindow();
		Assert.True(!h.window.activeSelf && Time.timeScale == 3);
		SpeedControls.statnormal();
		h.ActivateWindow();
		h.DeactivateWindow();
		Assert.Equal(1, Time.timeScale);

		// staypaused holds the scale at 0 each frame; disabling it does not restore speed, so the
		// scale is reset by hand.
		var stay = Add<staypaused>();
		Host.Step();
		Assert.Equal(0, Time.timeScale);
		stay.enabled = false;
		SpeedControls.statnormal();
		var stop = Add<stoptime>();
		Host.Step();
		Assert.Equal(0, Time.timeScale);
		stop.enabled = false;
		// Disabling stoptime restores a scale of 1 at once, with no frame in between.
		Assert.Equal(1, Time.timeScale);

		var p = Player();
		var menu = Add<pausemenuhandler>();
		Host.Step();
		Assert.Equal(0, Time.timeScale);
		menu.musicswitch();
		menu.soundswitch();
		// Both switches stop playback or pause audio and store the setting outside the save slot.
		Assert.True(mymusicplayer.nomusic && _SaveManager.LoadBoolOutside("nomusic") && !p.MpPlayer.isPlaying);
		Assert.True(AudioListener.pause && _SaveManager.LoadBoolOutside("soundoff"));
		menu.musicswitch();
		menu.soundswitch();
		Assert.True(!mymusicplayer.nomusic && !_SaveManager.LoadBoolOutside("nomusic") && p.MpPlayer.isPlaying);
		Assert.True(!AudioListener.pause && !_SaveManager.LoadBoolOutside("soundoff"));
		menu.gomainmenu();
		// Leaving for the main menu restores normal speed and loads level 5.
		Assert.True(Time.timeScale == 1 && Host.loadedlevel == 5);
	}

	[Fact]
	public void MusicPlaysOnAndButtonsFlipMusicAndSound() {
		var p = Player();
		// 1.6 seconds is past the first one-second clip, so playback is expected to continue on
		// the next clip.
		Host.Run(1.6f);
		Assert.True(p.MpPlayer.isPlaying);
		var music = Button<musicoff>();
		var sound = Button<soundonoff>();
		Assert.Equal("icon_b_fx icon_b_volume", Icon(music) + " " + Icon(sound));
		Host.Click(music.gameObject);
		Host.Click(sound.gameObject);
		Host.Run(2);
		Assert.Equal("icon_b_fx_off icon_b_mute", Icon(music) + " " + Icon(sound));
		Assert.True(mymusicplayer.nomusic && AudioListener.pause && !p.MpPlayer.isPlaying);
		Host.Click(music.gameObject);
		Host.Click(sound.gameObject);
		Assert.Equal("icon_b_fx icon_b_volume", Icon(music) + " " + Icon(sound));
		Assert.True(!mymusicplayer.nomusic && !AudioListener.pause && p.MpPlayer.isPlaying);
		Host.Click(music.gameObject);
		Host.Click(sound.gameObject);
		// The flags are cleared in memory only; loading the studio must bring both back from the
		// stored settings written by the last pair of clicks.
		mymusicplayer.nomusic = AudioListener.pause = false;
		LoadStudio();
		Host.Step();
		Assert.True(mymusicplayer.nomusic && AudioListener.pause);
	}

	[Fact]
	public void NameTagsSitWhereTheWorldPointFalls() {
		// Created first and active, so it is the main camera; the second camera sits under an
		// inactive root until the fields are wired.
		var main = Add<Camera>();
		main.orthographicSize = 10;
		main.transform.position = new Vector3(0, 0, -10);
		var root = Go(null, false);
		Add<Camera>(root).transform.position = new Vector3(100, 0, 0);
		var n = root.AddComponent<nametagcam>();
		n.thepanel = Go();
		n.nametemplate = Go(null, false);
		n.nametemplate.AddComponent<UILabel>();
		root.SetActive(true);
		n.createtag(3, new Vector3(5, 5, 5), "Ann");
		var tag = n.thetags[3];
		var at = tag.transform.position;
		// The point's offset from the main camera over its orthographicSize, 5/10 = 0.5, is added
		// to the second camera's position (100, 0), giving (100.5, 0.5) on a flat z.
		Assert.Equal((100.5f, 0.5f, 0f), (at.x, at.y, at.z));
		Assert.True(tag.activeSelf && tag.transform.parent == n.thepanel.transform && tag.GetComponent<UILabel>().text == "Ann");
		n.disabletag(3);
		// Disabling tag 4, which was never created, is expected to do nothing rather than fail.
		n.disabletag(4);
		Assert.False(tag.activeSelf);
		n.enabletag(3, "Bo");
		Assert.True(tag.activeSelf && tag.GetComponent<UILabel>().text == "Bo");
	}

	[Fact]
	public void TutorialStepsPagesAndMenus() {
		var t = Add<tutorialhandler>();
		t.pages = Gos(8);
		t.manage = Add<ExpandMenu>();
		t.manage.buttons = Gos(2);
		t.finance = Add<ExpandMenu>();
		t.finance.buttons = Gos(2);
		Host.Step();
		// Page 2 opens the manage menu.
		t.nextpage(); t.nextpage();
		Assert.True(t.pages[2].activeSelf && t.manage.buttons.All(b => b.activeSelf));
		t.previouspage();
		Assert.True(t.currpage == 1 && t.pages[1].activeSelf && !t.pages[2].activeSelf);
		// Four more steps from page 1 reach page 5, where the manage menu closes and the finance
		// menu opens; page 7 closes finance.
		for (int i = 0; i < 4; i++) t.nextpage();
		Assert.True(t.manage.buttons.All(b => !b.activeSelf) && t.finance.buttons.All(b => b.activeSelf));
		t.nextpage(); t.nextpage();
		Assert.True(t.pages[7].activeSelf && t.finance.buttons.All(b => !b.activeSelf));
		t.endtutorial();
		Host.Step();
		// Ending the tutorial stores tutorialdone and removes the handler after one frame.
		Assert.True(_SaveManager.LoadBool("tutorialdone")); Assert.True(t == null);
		var again = Add<tutorialhandler>();
		Time.timeScale = 0;
		Host.Step();
		// Once tutorialdone is stored, a new handler removes itself on its first frame and puts
		// time back to 1.
		Assert.True(again == null && Time.timeScale == 1);
	}

	[Fact]
	public void OpenWindowsLockTheMenus() {
		// Static, so it is set here rather than relying on a value left by an earlier test.
		windowcloser.windowsopen = false;
		var c = Add<windowcloser>();
		c.windowsa = Gos(13);
		c.menuss = Gos(4, true);
		foreach (var m in c.menuss) m.AddComponent<UIButton>();
		var menu = c.menuss[1].AddComponent<ExpandMenu>();
		menu.buttons = Gos(2, true);
		var leader = Button<selectteamleader>();
		// A lazy query, read again at each assertion; the fifth entry is the team-leader button.
		var buttons = c.menuss.Append(leader.gameObject).Select(m => m.GetComponent<UIButton>());
		c.windowsa[12].SetActive(true);
		Host.Run(0.3f);
		Assert.True(!windowcloser.windowsopen && buttons.All(b => b.isEnabled));
		c.windowsa[11].SetActive(true);
		Host.Run(0.3f);
		Assert.True(windowcloser.windowsopen);
		// With window 11 open, menus 0 and 3 and the team-leader button are disabled while menus 1
		// and 2 stay usable; window 12 alone does not count as open.
		Assert.Equal(new[] { false, true, true, false, false }, buttons.Select(b => b.isEnabled));
		windowcloser.closeall();
		Host.Run(0.3f);
		Assert.True(c.windowsa.All(w => !w.activeSelf) && !windowcloser.windowsopen && buttons.All(b => b.isEnabled));
		windowcloser.closemenu();
		Assert.True(menu.buttons.All(b => !b.activeSelf));
	}

	[Fact]
	public void OnlineServicesGetAchievementsRatingsAndStore() {
		Studio s = LoadStudio();
		Studio.Release(0, "Castle Run", false);
		GameSaleHandler.me.games[0].totalmoney = 1000;
		globs.money = 2000000;
		globs.ratemeday = 2;
		Weeks(3);
		// Three weeks pass rate day 2, so the rate window opens and the next rate day is pushed
		// 2000 weeks on.
		Assert.True(s.ratewindow.activeSelf && globs.ratemeday == 2002);
		Host.Click(Add<rateapplink>().gameObject);
		Host.Click(Add<viewach>().gameObject);
		Assert.Equal("https://store.example/studio", Host.openedurls.Single());
		Assert.Equal(1, Social.achievementsshown);
		var mv = Add<movelocationwindowhandler>();
		Go(mv.gameObject, false);
		mv.cost = Add<UILabel>();
		Host.Step();
		mv.ActivateWindow(2, 10);
		// Moving to location 2 at cost 10 is expected to report achievements 2, 3 and 10, each at
		// 100.
		mv.moveconfirm();
		Assert.Equal("achievement10 achievement2 achievement3", string.Join(" ", Social.reported.Keys.OrderBy(k => k)));
		Assert.All(Social.reported.Values, v => Assert.Equal(100, v));
	}

	[Fact]
	public void ShockwaveGrowsAndFades() {
		var t = Add<EventTrigger>();
		// The trigger grows to a range of 10 over its default one-second duration.
		t.endRange = new Vector3(10, 10, 10);
		t.gameObject.AddComponent<Renderer>();
		t.gameObject.AddComponent<GrowWithShockwave>().eventTrigger = t;
		var tint = t.GetComponent<Renderer>().material;
		void Check(float range, float alpha) {
			var s = t.transform.localScale;
			Assert.Equal(range, t.range.x, 4);
			// Scale follows the range as 2.1, 0.42 and 2.1 times it, and tint alpha as 0.7 times
			// what is left; range 5 gives scale (10.5, 2.1, 10.5) and alpha 0.35.
			Assert.Equal(new[] { range * 2.1, range * 0.42, range * 2.1, alpha }, new double[] { s.x, s.y, s.z, tint.GetColor("_TintColor").a }, new Tol());
		}
		Host.Run(0.6f);
		Check(t.range.x, 0.7f * (1 - t.range.x / 10));
		// After 0.6 seconds of frame steps the range should be near halfway.
		Assert.InRange(t.range.x, 4, 6);
		Host.Run(1);
		Check(10, 0);
	}

	[Fact]
	public void ShiftRHidesTheObjectForHalfASecond() {
		var t = Add<tempresets>();
		// R alone must not hide the object; LeftShift must be held too.
		Host.Key(KeyCode.R);
		Host.Step();
		Assert.True(t.gameObject.activeSelf);
		Host.Key(KeyCode.LeftShift);
		Host.Key(KeyCode.R);
		Host.Step();
		// Releases LeftShift so it is not held in later frames.
		Host.Key(KeyCode.LeftShift, false);
		Assert.False(t.gameObject.activeSelf);
		Host.Run(0.4f);
		Assert.False(t.gameObject.activeSelf);
		Host.Run(0.2f);
		// Still hidden at 0.4 seconds and shown again by 0.6, so the hide lasts about half a
		// second.
		Assert.True(t.gameObject.activeSelf);
	}
}
