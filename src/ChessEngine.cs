using System;

namespace DordeNo {
	public class ChessEngine {
		// Square a1 is 0, h1 7, a8 56 (rank * 8 + file). Each holds a palette code or 0 for empty:
		// White 1 pawn, 2 knight, 3 bishop, 4 rook, 5 queen, 6 king; Black the same plus 10.
		public int[] board = new int[64];
		// 1 White's move, 2 Black's.
		public int turn = 1;
		public int nm;

		public void ClearChessBoard() {
			Array.Clear(board, 0, board.Length);
		}
		public void InitialPosition() {
			int[] backRank = { 4, 2, 3, 5, 6, 3, 2, 4 };
			ClearChessBoard();
			for (int file = 0; file < 8; file++) {
				board[file] = backRank[file];
				board[8 + file] = 1;
				board[48 + file] = 11;
				board[56 + file] = backRank[file] + 10;
			}
		}
	}
}
