/*
 * Drive the studio's message queue and news ticker through simulated time, checking which message
 * or ticker panel is visible at each point. The first test shows an important message jumping
 * ahead of an unimportant one queued earlier. The second shows the ticker rotating its children
 * and giving an online game's sales chart its turn.
 */
using UnityEngine;
using Xunit;

public class MessageTests : GameTest {
	[Fact]
	public void MessagesShowOneAtATimeImportantFirst() {
		Studio studio = LoadStudio();
		// Child 2 of the ticker starts visible so the test can see a message hide it.
		studio.ticker.transform.GetChild(2).gameObject.GetComponent<UIPanel>().alpha = 1;
		_messageHandler.NewMessageUnimportant("first", "a");
		Host.Step();
		_messageHandler.NewMessageUnimportant("second", "b");
		// Queued after "second" yet shown before it, since it is important and carries an icon.
		_messageHandler.NewMessage("urgent", "c", "award");
		Host.Run(1);
		Assert.Equal("first", studio.title.text);
		Assert.True(globs.busy);
		Assert.Equal(0, studio.ticker.transform.GetChild(2).gameObject.GetComponent<UIPanel>().alpha);
		Host.Run(10.5f);
		Assert.Equal("urgent", studio.title.text);
		Assert.Equal("award", _messageHandler.me.icon.spriteName);
		Host.Run(11.5f);
		Assert.Equal("second", studio.title.text);
		Assert.False(_messageHandler.me.icon.gameObject.activeSelf);
	}

	[Fact]
	public void TheTickerTakesTurnsAndGivesOnlineGamesTheirChart() {
		Studio studio = LoadStudio();
		Studio.Release(1, "Star Colony Online", true);
		Host.Run(6);
		Assert.Equal(1, studio.ticker.transform.GetChild(0).gameObject.GetComponent<UIPanel>().alpha);
		Host.Run(15);
		Assert.Equal(0, studio.ticker.transform.GetChild(0).gameObject.GetComponent<UIPanel>().alpha);
		Assert.Equal(1, studio.ticker.transform.GetChild(3).gameObject.GetComponent<UIPanel>().alpha);
		Host.Run(5);
		salesinfopane pane = salesinfopane.me;
		Assert.True(globs.busy);
		Assert.Equal(1, pane.GetComponent<UIPanel>().alpha);
		Assert.Equal("Star Colony Online", pane.GameName.text);
		MMOGameSaleNumbers game = GameSaleHandler.me.mmogames[0];
		Assert.Equal("$" + (game.totalmoney - game.totalexpenses).ToString("N2") + "K", pane.totalMoney.text);
		Assert.Equal(1, pane.bars[0].value);
		Host.Run(9);
		Assert.False(globs.busy);
		// The game moves to slot 1 with slot 0 empty; after its first turn it must still get one each round.
		GameSaleHandler.me.mmogamesinprogress[1] = 1;
		GameSaleHandler.me.mmoonsale[1] = true;
		GameSaleHandler.me.mmogamesinprogress[0] = -1;
		GameSaleHandler.me.mmoonsale[0] = false;
		GameSaleHandler.me.upd();
		Host.Run(40);
		// Resetting to slot 0 checks that the pane's next turn skips the empty slot and lands on
		// 1.
		pane.gamenumber = 0;
		Host.Run(30);
		Assert.Equal(1, pane.gamenumber);
	}
}
