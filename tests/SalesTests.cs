/*
 * Step the sales handler one day at a time with dosales and check money, saved records and studio
 * messages for retail and online games. Each test releases games into the studio fixture. It then
 * sets fields such as prevrev, daynum or totalmoney directly to reach a case without simulating
 * every day: leaving sale, shareholder payouts or the weekly chart shifting.
 */
using UnityEngine;
using Xunit;

public class SalesTests : GameTest {
	/// <summary>
	/// Read through the static instance on every use, so after a level load it names the rebuilt
	/// handler.
	/// </summary>
	static GameSaleHandler sales => GameSaleHandler.me;

	[Fact]
	public void ARetailGameSellsFromItsFirstFreeSlotUntilItLeavesSale() {
		LoadStudio();
		Studio.Release(0, "Castle Run", false);
		Studio.Release(2, "Castle Run 2", false);
		// Slots fill in order with the released game's number, and -1 marks each of the eight
		// slots that is free.
		Assert.Equal(new[] { 0, 2, -1, -1, -1, -1, -1, -1 }, sales.gamesinprogess);
		float money = globs.money;
		sales.dosales();
		// Opening day: revenue capped by expenses 150 at overall 8, nothing paid yet.
		Assert.InRange(sales.games[0].prevrev, 150 * 8 / 35f * 2.8f / 23, 150 * 8 / 35f * 5.1f / 23);
		Assert.Equal(money, globs.money);
		sales.dosales();
		GameSalesNumbers game = sales.games[0];
		// From the second day each game's prevrev is added to money, compared to three decimal
		// places.
		Assert.Equal(game.prevrev + sales.games[1].prevrev, globs.money - money, 3);
		Assert.Equal(game.totalmoney, globs.monthgamerev - sales.games[1].totalmoney, 3);
		Assert.Equal(game.prevrev, game.weeklysales[0]);
		Assert.True(globs.fansnum > 0);
		Assert.Equal(1, _SaveManager.LoadGSN(0).daynum);
		// A day's revenue this small takes the game off sale on the next call, freeing its slot.
		game.prevrev = 0.004f;
		sales.dosales();
		Assert.Equal(-1, sales.gamesinprogess[0]);
		Assert.Null(sales.games[0]);
		Host.Step();
		Assert.Equal("Castle Run", Studio.current.title.text);
		Assert.StartsWith("is off sale", Studio.current.message.text);
	}

	[Fact]
	public void ShareholdersTakeTheirCutOnceRevenuePassesExpensesAndTheSaleEndsOnDay139() {
		LoadStudio();
		Studio.Release(0, "Castle Run", false);
		globs.soldshares = 20;
		sales.dosales();
		// 151 passes the expenses of 150, so from the next day the 20 sold shares leave 80 percent
		// of prevrev to the studio.
		sales.games[0].totalmoney = 151;
		float money = globs.money;
		sales.dosales();
		Assert.Equal(sales.games[0].prevrev * 0.8f, globs.money - money, 3);
		sales.dosales();
		Host.Step();
		Assert.Equal("Castle Run now pays shareholders", Studio.current.title.text);
		Host.Run(12);
		Assert.False(globs.busy);
		// Day 138 plus one call reaches day 139, which ends the sale.
		sales.games[0].daynum = 138;
		sales.dosales();
		Assert.Equal(-1, sales.gamesinprogess[0]);
	}

	[Fact]
	public void AnOnlineGameOpensThenPaysRevenueLessUpkeep() {
		LoadStudio();
		Studio.Release(1, "Star Colony Online", true);
		float money = globs.money;
		sales.dosales();
		MMOGameSaleNumbers game = sales.mmogames[0];
		Assert.True(game.prevrev > 0);
		Assert.Equal(game.prevrev * 0.7f, game.firstdaysalenumber);
		Assert.Equal(6 + game.firstdaysalenumber * 3, game.monthlyupkeepcost);
		Assert.Equal(game.firstdaysalenumber, game.basefirstday);
		Assert.Equal(money, globs.money);
		// Daily upkeep is the monthly cost spread over 28 days and is taken out of that day's
		// revenue.
		float upkeep = game.monthlyupkeepcost / 28;
		sales.dosales();
		Assert.Equal(game.prevrev - upkeep, globs.money - money, 3);
		Assert.Equal(game.prevrev, game.weeklysales[0]);
		Assert.Equal(upkeep, game.weeklyexpenses[0], 4);
		Assert.Equal(1, _SaveManager.MMOLoadGSN(1).daynum);
		// After day 139 the weekly chart shifts left each week.
		game.daynum = 147;
		game.weeklysales[19] = 5;
		sales.dosales();
		Assert.Equal(5, game.weeklysales[18]);
		Assert.Equal(game.prevrev, game.weeklysales[19]);
		game.basefirstday = 100;
		game.prevrev = 40;
		// With basefirstday 100 and prevrev 40 the bump must give 108.
		sales.mmoupdatebump(0);
		Assert.Equal(108, game.prevrev, 3);
	}

	[Fact]
	public void SalesGoOnInTheNewLevelAfterAMove() {
		LoadStudio();
		Host.levels[2] = () => Studio.Build();
		Studio.Release(0, "Castle Run", false);
		Studio.Release(1, "Star Colony Online", true);
		sales.dosales();
		sales.dosales();
		GameSaleHandler before = sales;
		_SaveManager._save();
		// The flag makes the new level's handler load from the save just written, then clear the
		// flag.
		globs.reloadgsh = true;
		Application.LoadLevel(2);
		Assert.NotSame(before, sales);
		Assert.False(globs.reloadgsh);
		Assert.Equal(0, sales.gamesinprogess[0]);
		Assert.True(sales.mmoonsale[0]);
		Assert.Equal(before.games[0].totalmoney, sales.games[0].totalmoney);
		Assert.Equal("Star Colony Online", sales.mmogamehandlers[0].gamename);
		Weeks(1);
		Assert.Equal(2, sales.games[0].daynum);
		Assert.Equal("Castle Run", Studio.current.sides[0].name.text);
	}

	[Fact]
	public void SideBarsShowEachGameOnSaleAndSlideFromDay56() {
		Studio studio = LoadStudio();
		Studio.Release(0, "Castle Run", false);
		sidesalemanager.me.oncepersecond();
		Assert.Equal(0, studio.sides[0].bars[0].value);
		Weeks(2);
		Assert.True(studio.sides[0].gameObject.activeSelf);
		Assert.False(studio.sides[1].gameObject.activeSelf);
		Assert.Equal("$" + sales.games[0].totalmoney.ToString("N") + "K", studio.sides[0].total.text);
		Assert.Equal(1, studio.sides[0].bars[0].value);
		sales.games[0].daynum = 70;
		// At day 70 the test expects bar 0 to read 0.5 once week 3 holds half of week 0's sales.
		sales.games[0].weeklysales[3] = sales.games[0].weeklysales[0] / 2;
		sidesalemanager.me.oncepersecond();
		Assert.Equal(0.5f, studio.sides[0].bars[0].value);
	}
}
