/*
 * Maps a move direction onto grid loop bounds and a unit step vector. getTraversalFor gives start,
 * exclusive stop and step for columns and rows, and getDirectionVector gives the offset of one
 * cell move.
 */
using UnityEngine;

public class Motion {

	public enum Direction {
		Up, Down, Left, Right
	}

	public struct Traversal {
		public int initialColumn;
		public int targetColumn;
		public int changeColumn;

		public int initialRow;
		public int targetRow;
		public int changeRow;
	}
	/// <summary>
	/// Each traversal starts at the grid side that getDirectionVector points toward. With 4
	/// columns, Right runs columns 3, 2, 1, 0 and stops at -1, while Up and Left run forward from
	/// 0. The default case sets stop equal to start, so any loop over it runs zero times.
	/// </summary>
	public static Traversal getTraversalFor (Direction dir, int maxColumns, int maxRows) {
		Traversal trav = new Traversal();	
		switch(dir) {
		case(Direction.Up):
			trav.initialColumn = 0;
			trav.targetColumn = maxColumns;
			trav.changeColumn = 1;
			
			trav.initialRow = 0;
			trav.targetRow = maxRows;
			trav.changeRow = 1;
			break;
		case(Direction.Right):
			trav.initialColumn = maxColumns-1;
			trav.targetColumn = -1;
			trav.changeColumn = -1;
			
			trav.initialRow = 0;
			trav.targetRow = maxRows;
			trav.changeRow = 1;
			break;
		case(Direction.Down):
			trav.initialColumn = 0;
			trav.targetColumn = maxColumns;
			trav.changeColumn = 1;
			
			trav.initialRow = maxRows-1;
			trav.targetRow = -1;
			trav.changeRow = -1;
			break;
		case(Direction.Left):
			trav.initialColumn = 0; 
			trav.targetColumn = maxColumns;
			trav.changeColumn = 1;
			
			trav.initialRow = 0;
			trav.targetRow = maxRows;
			trav.changeRow = 1;
			break;
		default:
			trav.initialColumn = 0; 
			trav.targetColumn = 0;
			trav.changeColumn = 1;
			
			trav.initialRow = 0;
			trav.targetRow = 0;
			trav.changeRow = 1;
			break;
			
		}
		return trav;
	}

	public static Vector2 getDirectionVector (Direction dir) {
		switch(dir) {
		case(Direction.Up):
			return new Vector2(0,-1);
		case(Direction.Right):
			return new Vector2(1,0);
		case(Direction.Down):
			return new Vector2(0,1);
		case(Direction.Left):
			return new Vector2(-1,0);
		default:
			return new Vector2(0,0);
		}
	}

}
