/*
 * Draws the chessboard in the main window from the engine's board array and turn. While a setup
 * window is open, a click on the board places the piece chosen in that window. The constructor
 * builds the menu and starts the engine in the initial position. The menu handler opens at most
 * one owned setup window. A board click is mapped from pixels to a square, the setup window's
 * curFigure is written there, and the form repaints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DordeNo {
	public class Form1 : System.Windows.Forms.Form {
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem setupPositionToolStripMenuItem;

		public ChessEngine obChessEngine;
		public SetupPosition obSetupPosition;

		// Squares are 60 pixels; the board starts below the menu, White at the bottom.
		private const int squareSize = 60;
		private const int boardTop = 28;
		// Codes 1-6 (White) and 11-16 (Black): pawn, knight, bishop, rook, queen, king.
		private const string pieceSymbols = "\u2659\u2658\u2657\u2656\u2655\u2654\u265F\u265E\u265D\u265C\u265B\u265A";
		private readonly Font pieceFont = new Font("DejaVu Sans", 32);
		private readonly StringFormat centered = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

		private void InitializeComponent() {
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.setupPositionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] { this.setupPositionToolStripMenuItem } );
			this.menuStrip1.Location = new System.Drawing.Point( 0, 0 );
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size( 480, boardTop );
			this.menuStrip1.TabIndex = 0;
			// 
			// setupPositionToolStripMenuItem
			// 
			this.setupPositionToolStripMenuItem.Name = "setupPositionToolStripMenuItem";
			this.setupPositionToolStripMenuItem.Text = "Setup position";
			this.setupPositionToolStripMenuItem.Click += new System.EventHandler( this.setupPositionToolStripMenuItem_Click );
			// 
			// Form1
			// 
			this.ClientSize = new System.Drawing.Size( 480, 538 );
			this.Controls.Add( this.menuStrip1 );
			this.MainMenuStrip = this.menuStrip1;
			this.MaximizeBox = false;
			this.Name = "Form1";
			this.Text = "DordeNo";
			this.Paint += new System.Windows.Forms.PaintEventHandler( this.Form1_Paint );
			this.MouseClick += new System.Windows.Forms.MouseEventHandler( this.Form1_MouseClick );
			this.menuStrip1.ResumeLayout( false );
			this.menuStrip1.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		public Form1() {
			this.InitializeComponent();
			obChessEngine = new ChessEngine();
			obChessEngine.InitialPosition();
		}
		void setupPositionToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (obSetupPosition != null) return;
			obSetupPosition = new SetupPosition(this);
			obSetupPosition.Location = new Point(this.Right, this.Top);
			obSetupPosition.Show(this);
		}
		void Form1_Paint(object sender, PaintEventArgs e)
		{
			for (int rank = 0; rank < 8; rank++) {
				for (int file = 0; file < 8; file++) {
					// Ranks are flipped on screen: rank 0 lands at y = 28 + 7 * 60 = 448, the
					// bottom row.
					Rectangle square = new Rectangle(file * squareSize, boardTop + (7 - rank) * squareSize, squareSize, squareSize);
					e.Graphics.FillRectangle((rank + file) % 2 == 0 ? Brushes.Peru : Brushes.NavajoWhite, square);
					int code = obChessEngine.board[rank * 8 + file];
					// Only codes 1-6 and 11-16 pass. Code 13 picks symbol index 3 - 1 + 1 * 6 = 8,
					// the Black bishop.
					if (code < 17 && code % 10 >= 1 && code % 10 <= 6)
						e.Graphics.DrawString(pieceSymbols[code % 10 - 1 + code / 10 * 6].ToString(), pieceFont, Brushes.Black, square, centered);
				}
			}
			e.Graphics.DrawString(obChessEngine.turn == 1 ? "White's move" : "Black's move", this.Font, Brushes.Black, 4, boardTop + 8 * squareSize + 8);
		}
		void Form1_MouseClick(object sender, MouseEventArgs e)
		{
			int file = e.X / squareSize;
			// Integer division truncates toward zero, so a click in the menu area at y 10 still
			// yields rank 7. The e.Y < boardTop test below rejects it.
			int rank = 7 - (e.Y - boardTop) / squareSize;
			if (obSetupPosition == null || !obSetupPosition.weAreSetupingPosition || e.Y < boardTop || file > 7 || rank < 0) return;
			obChessEngine.board[rank * 8 + file] = obSetupPosition.curFigure;
			Refresh();
		}
	}
}
