/*
 * Checks the studio's weekly clock. Each test loads the studio level through GameTest and sets
 * fields on the shared globals directly. It then advances host time in whole weeks or in seconds
 * and asserts on the date label, salaries, saved yearly totals, the debt countdown, unlocks,
 * trends and the header labels.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class ClockTests : GameTest {
	[Fact]
	public void AMonthOfTicksTurnsTheDateAndPaysSalaries() {
		Studio studio = LoadStudio();
		globs.employeeactive[1] = true;
		globs.salary[1] = 5;
		// Read before the clock runs, so the last assertion sees only what the 28 weeks removed,
		// to three decimal places.
		float money = globs.money;
		Weeks(28);
		Assert.Equal("2/1/1970", studio.date.text);
		Assert.Equal(8, globs.monthsalary);
		Assert.Equal(money - 8, globs.money, 3);
		// Console row 2 comes out in week 28: announced once.
		Assert.True(globs.consoleannouced[2]);
		Assert.False(globs.consoleannouced[3]);
	}

	[Fact]
	public void OtherLanguagesShowDayMonthYear() {
		Application.systemLanguage = SystemLanguage.German;
		Studio studio = LoadStudio();
		globs.weeks = 350;
		// Half a second is less than one two-second week, so the week stays at 350 while the
		// labels refresh.
		Host.Run(0.5f);
		Assert.Equal("15/1/1971", studio.date.text);
	}

	[Fact]
	public void YearEndSavesTotalsRaisesSalariesAndSaves() {
		LoadStudio();
		// One week short of 336, so Weeks(1) crosses the year end; the saved main record showing
		// 336 shows the save came after the step.
		globs.weeks = 335;
		globs.monthgamerev = 50;
		globs.employeeactive[1] = true;
		globs.salary[1] = 51000;
		Weeks(1);
		Assert.Equal(50, _SaveManager.LoadFloat("monthgamerev1"));
		Assert.Equal(0, globs.monthgamerev);
		Assert.InRange(globs.salary[0], 3 * 1.03f, 3 * 1.065f);
		Assert.Equal(52000, globs.salary[1]);
		Assert.Equal(336, _SaveManager.LoadMain().weeks);
	}

	[Fact]
	public void DebtCountsDownToGameOverAndTheMainMenu() {
		LoadStudio();
		globs.money = -10;
		Weeks(1);
		Assert.Equal(30, globs.gameoveron);
		Assert.Equal(I2.Loc.LocalizationManager.GetTermTranslation("gameoverheader"), Studio.current.title.text);
		Weeks(29);
		// The extra 25 seconds let the countdown finish and load level 5, the main menu.
		Host.Run(25);
		Assert.Equal(5, Host.loadedlevel);
	}

	[Fact]
	public void DebtPaidBeforeTheDeadlineEndsTheCountdown() {
		LoadStudio();
		globs.money = -10;
		Weeks(1);
		globs.money = 100;
		Weeks(29);
		Assert.Equal(0, globs.gameoveron);
		// Still 1, the studio level that LoadStudio loaded, so no game-over load took place.
		Assert.Equal(1, Host.loadedlevel);
	}

	[Fact]
	public void ResearchUnlocksTeamsAndTheExpoOpensMidYear() {
		Studio studio = LoadStudio();
		_SaveManager.Save(true, "researchcomplete43");
		globs.weeks = 504;
		Weeks(1);
		Assert.True(globs.teamsunlocked[1]);
		Assert.False(globs.teamsunlocked[2]);
		Assert.True(studio.expowindow.activeSelf);
	}

	[Fact]
	public void TrendsStartShowTheirGenreAndEnd() {
		Studio studio = LoadStudio();
		globs.nexttrendstartday = 0;
		Host.Run(3.5f);
		Assert.InRange(globs.industrytrend, 0, 5);
		Assert.Equal(staticglobs.genrenames[globs.industrytrend, 0], studio.trend.text);
		Assert.InRange(globs.endtrendday, 50, 299);
		globs.weeks = globs.endtrendday;
		Host.Run(3);
		Assert.Equal(-1, globs.industrytrend);
		Assert.InRange(globs.nexttrendstartday - globs.weeks, 50, 299);
		Host.Run(3);
		Assert.Equal("None", studio.trend.text);
	}

	[Fact]
	public void PopularityBarAndMoneyLabelFollowTheGame() {
		// Invariant culture fixes the comma and dot in the money label whatever the machine's
		// settings.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Studio studio = LoadStudio();
		globs.popularity = 0.6f;
		globs.money = 1234.5f;
		Host.Run(1.1f);
		Assert.Equal(0.6f, studio.popularity.value, 2);
		Assert.Equal("$1,234.50K", studio.money.text);
	}
}
