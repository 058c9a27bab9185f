/*
 * Edits the chess position held by the parent form's engine. Clicking the palette picture selects
 * a piece cell into curFigure and draws a gold box around it. Two buttons clear or reset the
 * board, and two radio buttons set whose turn it is. Each engine change is followed by a refresh
 * of the parent form. Closing the window clears the parent's reference to it and sets the engine's
 * nm to 60.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DordeNo {
	public class SetupPosition : System.Windows.Forms.Form {
		private System.Windows.Forms.PictureBox pictureSetupPosition;
		private System.Windows.Forms.Button buttonClearChessBoard;
		private System.Windows.Forms.Button buttonInitialPosition;
		private System.Windows.Forms.Button buttonOK;

		public bool weAreSetupingPosition;

		public int curFigure;
		public int lastFigure;
		private int sX;
		private int sY;
		private Form1 frmParentForm;
		private System.Windows.Forms.RadioButton radioButtonWhitesMove;
		private System.Windows.Forms.RadioButton radioButtonBlacksMove;
		
		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				if( components != null ) components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		private void InitializeComponent() {
			this.pictureSetupPosition = new System.Windows.Forms.PictureBox();
			this.buttonClearChessBoard = new System.Windows.Forms.Button();
			this.buttonInitialPosition = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.radioButtonWhitesMove = new System.Windows.Forms.RadioButton();
			this.radioButtonBlacksMove = new System.Windows.Forms.RadioButton();
			((System.ComponentModel.ISupportInitialize)(this.pictureSetupPosition)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureSetupPosition
			// 
			this.pictureSetupPosition.Image = global::DordeNo.Properties.Resources.SetupPosition;
			this.pictureSetupPosition.Location = new System.Drawing.Point( 0, 0 );
			this.pictureSetupPosition.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
			this.pictureSetupPosition.Name = "pictureSetupPosition";
			this.pictureSetupPosition.Size = new System.Drawing.Size( 139, 384 );
			this.pictureSetupPosition.TabIndex = 0;
			this.pictureSetupPosition.TabStop = false;
			this.pictureSetupPosition.Paint += new System.Windows.Forms.PaintEventHandler( this.pictureSetupPosition_Paint );
			this.pictureSetupPosition.MouseClick += new System.Windows.Forms.MouseEventHandler( this.pictureSetupPosition_MouseClick );
			// 
			// buttonClearChessBoard
			// 
			this.buttonClearChessBoard.Location = new System.Drawing.Point( 0, 388 );
			this.buttonClearChessBoard.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
			this.buttonClearChessBoard.Name = "buttonClearChessBoard";
			this.buttonClearChessBoard.Size = new System.Drawing.Size( 139, 49 );
			this.buttonClearChessBoard.TabIndex = 1;
			this.buttonClearChessBoard.Text = "Clear chessboard";
			this.buttonClearChessBoard.UseVisualStyleBackColor = true;
			this.buttonClearChessBoard.Click += new System.EventHandler( this.buttonClearChessBoard_Click );
			// 
			// buttonInitialPosition
			// 
			this.buttonInitialPosition.Location = new System.Drawing.Point( 0, 437 );
			this.buttonInitialPosition.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
			this.buttonInitialPosition.Name = "buttonInitialPosition";
			this.buttonInitialPosition.Size = new System.Drawing.Size( 139, 49 );
			this.buttonInitialPosition.TabIndex = 2;
			this.buttonInitialPosition.Text = "Initial position";
			this.buttonInitialPosition.UseVisualStyleBackColor = true;
			this.buttonInitialPosition.Click += new System.EventHandler( this.buttonInitialPosition_Click );
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point( 15, 558 );
			this.buttonOK.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size( 108, 36 );
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler( this.buttonOK_Click );
			// 
			// radioButtonWhitesMove
			// 
			this.radioButtonWhitesMove.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonWhitesMove.AutoSize = true;
			this.radioButtonWhitesMove.Checked = true;
			this.radioButtonWhitesMove.Location = new System.Drawing.Point( 15, 494 );
			this.radioButtonWhitesMove.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
			this.radioButtonWhitesMove.Name = "radioButtonWhitesMove";
			this.radioButtonWhitesMove.Size = new System.Drawing.Size( 102, 27 );
			this.radioButtonWhitesMove.TabIndex = 4;
			this.radioButtonWhitesMove.TabStop = true;
			this.radioButtonWhitesMove.Text = "White\'s move";
			this.radioButtonWhitesMove.UseVisualStyleBackColor = true;
			this.radioButtonWhitesMove.CheckedChanged += new System.EventHandler( this.radioButtonWhitesMove_CheckedChanged );
			// 
			// radioButtonBlacksMove
			// 
			this.radioButtonBlacksMove.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonBlacksMove.AutoSize = true;
			this.radioButtonBlacksMove.Location = new System.Drawing.Point( 15, 522 );
			this.radioButtonBlacksMove.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
			this.radioButtonBlacksMove.Name = "radioButtonBlacksMove";
			this.radioButtonBlacksMove.Size = new System.Drawing.Size( 100, 27 );
			this.radioButtonBlacksMove.TabIndex = 5;
			this.radioButtonBlacksMove.Text = "Black\'s move";
			this.radioButtonBlacksMove.UseVisualStyleBackColor = true;
			this.radioButtonBlacksMove.CheckedChanged += new System.EventHandler( this.radioButtonBlacksMove_CheckedChanged );
			// 
			// SetupPosition
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 8F, 16F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 187, 602 );
			this.Controls.Add( this.radioButtonBlacksMove );
			this.Controls.Add( this.radioButtonWhitesMove );
			this.Controls.Add( this.buttonOK );
			this.Controls.Add( this.buttonInitialPosition );
			this.Controls.Add( this.buttonClearChessBoard );
			this.Controls.Add( this.pictureSetupPosition );
			this.Margin = new System.Windows.Forms.Padding( 4, 4, 4, 4 );
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetupPosition";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "SetupPosition";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.SetupPosition_FormClosed );
			((System.ComponentModel.ISupportInitialize)(this.pictureSetupPosition)).EndInit();
			this.ResumeLayout( false );
			this.PerformLayout();
		}
		private System.ComponentModel.IContainer components = null;

		public SetupPosition(Form1 mainForm) {
			// Cell 1 is the top-left palette cell, which matches the highlight drawn at sX = sY =
			// 0.
			curFigure = 1;
			this.frmParentForm = mainForm;
			
			// Required for Windows Form Designer support
			this.InitializeComponent();
			
			weAreSetupingPosition = true;
		}
		void buttonClearChessBoard_Click(object sender, EventArgs e)
		{
			frmParentForm.obChessEngine.ClearChessBoard();
			frmParentForm.Refresh();
		}
		void buttonInitialPosition_Click(object sender, EventArgs e)
		{
			frmParentForm.obChessEngine.InitialPosition();
			frmParentForm.Refresh();
		}
		void buttonOK_Click(object sender, EventArgs e)
		{
			this.frmParentForm.obSetupPosition = null;
			this.Close();
		}
		void pictureSetupPosition_MouseClick(object sender, MouseEventArgs e)
		{
			this.sX = e.X;
			this.sY = e.Y;
			// Rows give the units and columns the tens: a click at (60, 120) gives 120/53 + 1 = 3
			// plus 60/53 * 10 = 10, so curFigure is 13.
			curFigure = e.Y / 53 + 1 + e.X / 53 * 10;
			Refresh();
		}
		void pictureSetupPosition_Paint(object sender, PaintEventArgs e)
		{
			base.OnPaint(e);
			using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Gold, 4)) {
				// Integer division snaps the box to the cell origin, so sX = 60 draws at x = 53.
				e.Graphics.DrawRectangle(pen, this.sX / 53 * 53, this.sY / 53 * 53, 52, 52);
			}
		}
		void SetupPosition_FormClosed(object sender, FormClosedEventArgs e)
		{
			this.frmParentForm.obSetupPosition = null;
			frmParentForm.obChessEngine.nm = 60;
		}
		void radioButtonWhitesMove_CheckedChanged(object sender, EventArgs e)
		{
			// CheckedChanged also fires when a button is unchecked, so only the newly checked
			// button sets turn (1 for White).
			if (radioButtonWhitesMove.Checked) {
 				this.frmParentForm.obChessEngine.turn = 1;
 				this.frmParentForm.Refresh();
 			}
		}
		void radioButtonBlacksMove_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonBlacksMove.Checked) {
				this.frmParentForm.obChessEngine.turn = 2;
				this.frmParentForm.Refresh();
			}
		}
	}
}
