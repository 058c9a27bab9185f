/*
 * Exercises the main form and its setup window as a user would. Private click handlers are invoked
 * by reflection, and menus and buttons by PerformClick, then the engine's board, turn and nm are
 * checked. Each test builds a fresh Form1 in a using block. OpenSetup shows it, clicks the first
 * menu item and returns the window the form stored.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using DordeNo;
using Xunit;

// Drives the real forms as a user would; needs an X display (xvfb-run).
public class FormTests {
	static void Call(object form, string handler, EventArgs e) {
		// GetMethod returns null for a misspelled handler name, so the test then fails with
		// NullReferenceException. The sender is passed as null.
		form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, e });
	}
	static void ClickBoard(Form1 main, int file, int rank) {
		// Mirrors the form's 60-pixel squares below a 28-pixel menu, with ranks flipped, adding 5
		// to land inside the square. File 2, rank 5 gives (125, 153), which maps back to rank 7 -
		// (153 - 28) / 60 = 5.
		Call(main, "Form1_MouseClick", new MouseEventArgs(MouseButtons.Left, 1, file * 60 + 5, 28 + (7 - rank) * 60 + 5, 0));
	}
	static SetupPosition OpenSetup(Form1 main) {
		main.Show();
		main.MainMenuStrip.Items[0].PerformClick();
		return main.obSetupPosition;
	}

	[Fact]
	public void MenuOpensOneSetupWindow() {
		using (Form1 main = new Form1()) {
			SetupPosition setup = OpenSetup(main);
			Assert.True(setup.Visible);
			// A second menu click must reuse the open window, leaving one owned form.
			main.MainMenuStrip.Items[0].PerformClick();
			Assert.Same(setup, main.obSetupPosition);
			Assert.Single(main.OwnedForms);
		}
	}

	[Fact]
	public void PaletteCellIsPlacedOnClickedSquare() {
		using (Form1 main = new Form1()) {
			SetupPosition setup = OpenSetup(main);
			Call(setup, "pictureSetupPosition_MouseClick", new MouseEventArgs(MouseButtons.Left, 1, 60, 120, 0));
			Assert.Equal(13, setup.curFigure);
			ClickBoard(main, 2, 5);
			Assert.Equal(13, main.obChessEngine.board[5 * 8 + 2]);
		}
	}

	[Fact]
	public void ClearChessboardEmptiesAllSquares() {
		using (Form1 main = new Form1()) {
			((Button)OpenSetup(main).Controls["buttonClearChessBoard"]).PerformClick();
			Assert.Equal(new int[64], main.obChessEngine.board);
		}
	}

	[Fact]
	public void InitialPositionSetsStartingPosition() {
		using (Form1 main = new Form1()) {
			SetupPosition setup = OpenSetup(main);
			((Button)setup.Controls["buttonClearChessBoard"]).PerformClick();
			((Button)setup.Controls["buttonInitialPosition"]).PerformClick();
			// Clearing before the button click means these values come from the button, not from
			// the constructor.
			int[] board = main.obChessEngine.board;
			Assert.Equal(new[] { 4, 2, 3, 5, 6, 3, 2, 4, 1, 1, 1, 1, 1, 1, 1, 1 }, new ArraySegment<int>(board, 0, 16));
			Assert.Equal(new[] { 11, 11, 11, 11, 11, 11, 11, 11, 14, 12, 13, 15, 16, 13, 12, 14 }, new ArraySegment<int>(board, 48, 16));
		}
	}

	[Fact]
	public void MoveButtonsSetTurn() {
		using (Form1 main = new Form1()) {
			SetupPosition setup = OpenSetup(main);
			((RadioButton)setup.Controls["radioButtonBlacksMove"]).PerformClick();
			Assert.Equal(2, main.obChessEngine.turn);
			((RadioButton)setup.Controls["radioButtonWhitesMove"]).PerformClick();
			Assert.Equal(1, main.obChessEngine.turn);
		}
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void OkOrTitleBarCloseEndsSetup(bool ok) {
		using (Form1 main = new Form1()) {
			SetupPosition setup = OpenSetup(main);
			if (ok) ((Button)setup.Controls["buttonOK"]).PerformClick();
			else setup.Close();
			Assert.True(setup.IsDisposed);
			Assert.Null(main.obSetupPosition);
			Assert.Equal(60, main.obChessEngine.nm);
			// With the setup window gone, the board click must be ignored, so e4 stays empty.
			ClickBoard(main, 4, 4);
			Assert.Equal(0, main.obChessEngine.board[4 * 8 + 4]);
		}
	}
}
