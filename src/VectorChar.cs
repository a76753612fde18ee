/*
 * Builds a table of flat line-segment shapes the first time it is read and hands back that same
 * table on every later read. The getter fills the static points field once. The outer array has
 * 128 slots, indexed 0 to 127. Each filled slot holds an even number of Vector2 points laid out as
 * consecutive start/end pairs, with every coordinate inside x 0 to 0.6 and y 0 to -1. Slots that
 * are never assigned stay null. Callers share the one cached array, so a change made through one
 * caller is seen by every other.
 */
using UnityEngine;

/// <summary>
/// Holds only static members, so the table is reached through the class name, and an instance adds
/// nothing beyond it.
/// </summary>
public class VectorChar {
	
	/// <summary>
	/// Sets the outer length of the table, so valid indices run from 0 to 127. Indexing the
	/// returned array with 128 or more, or with a negative value, throws IndexOutOfRangeException.
	/// If this constant is lowered, every hard-coded index in the getter must still fall below it,
	/// or the getter throws while it fills the table.
	/// </summary>
	public const int numberOfCharacters = 128;

	/// <summary>
	/// Backing store for data, and null until the getter first runs. Because it is public and
	/// writable, assigning any non-null array here makes the getter return that array untouched and
	/// skip building. Setting it back to null makes the next read of data rebuild a fresh table.
	/// </summary>
	public static Vector2[][] points;
	
	/// <summary>
	/// The first read pays for allocating every entry; each later read costs one null check and a
	/// return.
	/// </summary>
	public static Vector2[][] data {
		get {
			// This null check is the only guard, so the table is built once and then reused as it
			// stands.
			if (points == null) {
				// The new outer array starts with all 128 slots null. The assignments below fill
				// only 33, 37, 40, 41, 43 to 57, 61, 63 and 65 to 90. Slots 0 to 32, 34 to 36, 38,
				// 39, 42, 58 to 60, 62, 64 and 91 to 127 stay null, so a caller must test for null
				// before reading a length.
				points = new Vector2[numberOfCharacters][];
				// Points 2k and 2k+1 form one pair. Here the four points give two vertical strokes
				// on x = 0: one from y -0.9 to -1, a length of 0.1, and one from 0 to -0.75.
				points[33] = new Vector2[4];
				points[33][0] = new Vector2(0,-0.9f);
				points[33][1] = new Vector2(0,-1);
				points[33][2] = new Vector2(0,0);
				points[33][3] = new Vector2(0,-0.75f);
				// Eighteen points give nine pairs. Four pairs outline a 0.15 by 0.25 box in the
				// top-left corner. Four more outline a box of the same size at x 0.45 to 0.6, y
				// -0.75 to -1. The last pair runs diagonally from (0,-1) to (0.6,0).
				points[37] = new Vector2[18];
				points[37][0] = new Vector2(0,0);
				points[37][1] = new Vector2(0,-0.25f);
				points[37][2] = new Vector2(0.15f,0);
				points[37][3] = new Vector2(0.15f,-0.25f);
				points[37][4] = new Vector2(0,-0.25f);
				points[37][5] = new Vector2(0.15f,-0.25f);
				points[37][6] = new Vector2(0,0);
				points[37][7] = new Vector2(0.15f,0);
				points[37][8] = new Vector2(0.6f,-0.75f);
				points[37][9] = new Vector2(0.45f,-0.75f);
				points[37][10] = new Vector2(0.6f,-1);
				points[37][11] = new Vector2(0.45f,-1);
				points[37][12] = new Vector2(0.45f,-1);
				points[37][13] = new Vector2(0.45f,-0.75f);
				points[37][14] = new Vector2(0.6f,-1);
				points[37][15] = new Vector2(0.6f,-0.75f);
				points[37][16] = new Vector2(0,-1);
				points[37][17] = new Vector2(0.6f,0);
				// Pairs are independent rather than one connected run, so a bend repeats its
				// vertex. (0.15,-0.25) ends the first pair and starts the second, which gives
				// three segments through (0.45,0), (0.15,-0.25), (0.15,-0.75) and (0.45,-1).
				points[40] = new Vector2[6];
				points[40][0] = new Vector2(0.45f,0);
				points[40][1] = new Vector2(0.15f,-0.25f);
				points[40][2] = new Vector2(0.15f,-0.25f);
				points[40][3] = new Vector2(0.15f,-0.75f);
				points[40][4] = new Vector2(0.45f,-1);
				points[40][5] = new Vector2(0.15f,-0.75f);
				// Mirror of the previous entry across x = 0.3. Each x value v becomes 0.6 - v, so
				// 0.45 turns into 0.15 and back, while the y values stay the same.
				points[41] = new Vector2[6];
				points[41][0] = new Vector2(0.15f,0);
				points[41][1] = new Vector2(0.45f,-0.25f);
				points[41][2] = new Vector2(0.45f,-0.25f);
				points[41][3] = new Vector2(0.45f,-0.75f);
				points[41][4] = new Vector2(0.15f,-1);
				points[41][5] = new Vector2(0.45f,-0.75f);
				// Two pairs cross at (0.3,-0.5). One is horizontal across the full 0.6 width. The
				// other is vertical from y -0.9 to -0.1, so it stops 0.1 inside the top and bottom
				// edges.
				points[43] = new Vector2[4];
				points[43][0] = new Vector2(0,-0.5f);
				points[43][1] = new Vector2(0.6f,-0.5f);
				points[43][2] = new Vector2(0.3f,-0.9f);
				points[43][3] = new Vector2(0.3f,-0.1f);
				points[44] = new Vector2[2];
				points[44][0] = new Vector2(0,-1);
				points[44][1] = new Vector2(0.15f,-0.75f);
				points[45] = new Vector2[2];
				points[45][0] = new Vector2(0,-0.5f);
				points[45][1] = new Vector2(0.6f,-0.5f);
				// The same 0.1-long stroke as the first pair of entry 33, a single pair from
				// (0,-0.9) to (0,-1).
				points[46] = new Vector2[2];
				points[46][0] = new Vector2(0,-0.9f);
				points[46][1] = new Vector2(0,-1);
				points[47] = new Vector2[2];
				points[47][0] = new Vector2(0.6f,0);
				points[47][1] = new Vector2(0,-1);
				// Four pairs trace the four edges of the full 0.6 by 1 box. Their order and
				// direction do not follow one path around it; for example the last pair runs from
				// (0.6,-1) to (0,-1). They are separate segments rather than a loop.
				points[48] = new Vector2[8];
				points[48][0] = new Vector2(0,-1);
				points[48][1] = new Vector2(0,0);
				points[48][2] = new Vector2(0.6f,-1);
				points[48][3] = new Vector2(0.6f,0);
				points[48][4] = new Vector2(0.6f,0);
				points[48][5] = new Vector2(0,0);
				points[48][6] = new Vector2(0.6f,-1);
				points[48][7] = new Vector2(0,-1);
				points[49] = new Vector2[2];
				points[49][0] = new Vector2(0.3f,-1);
				points[49][1] = new Vector2(0.3f,0);
				// Ten points make five pairs. Horizontal strokes sit at y 0, -0.5 and -1. They are
				// joined on the right between 0 and -0.5 and on the left between -0.5 and -1. The
				// repeated points such as (0.6,0) and (0,-0.5) are what join them.
				points[50] = new Vector2[10];
				points[50][0] = new Vector2(0.6f,0);
				points[50][1] = new Vector2(0,0);
				points[50][2] = new Vector2(0.6f,0);
				points[50][3] = new Vector2(0.6f,-0.5f);
				points[50][4] = new Vector2(0,-0.5f);
				points[50][5] = new Vector2(0.6f,-0.5f);
				points[50][6] = new Vector2(0,-0.5f);
				points[50][7] = new Vector2(0,-1);
				points[50][8] = new Vector2(0.6f,-1);
				points[50][9] = new Vector2(0,-1);
				points[51] = new Vector2[8];
				points[51][0] = new Vector2(0.6f,0);
				points[51][1] = new Vector2(0,0);
				points[51][2] = new Vector2(0.6f,-1);
				points[51][3] = new Vector2(0.6f,0);
				points[51][4] = new Vector2(0,-1);
				points[51][5] = new Vector2(0.6f,-1);
				points[51][6] = new Vector2(0,-0.5f);
				points[51][7] = new Vector2(0.6f,-0.5f);
				points[52] = new Vector2[6];
				points[52][0] = new Vector2(0,-0.5f);
				points[52][1] = new Vector2(0,0);
				points[52][2] = new Vector2(0.6f,-1);
				points[52][3] = new Vector2(0.6f,0);
				points[52][4] = new Vector2(0.6f,-0.5f);
				points[52][5] = new Vector2(0,-0.5f);
				points[53] = new Vector2[10];
				points[53][0] = new Vector2(0,0);
				points[53][1] = new Vector2(0.6f,0);
				points[53][2] = new Vector2(0,0);
				points[53][3] = new Vector2(0,-0.5f);
				points[53][4] = new Vector2(0.6f,-0.5f);
				points[53][5] = new Vector2(0,-0.5f);
				points[53][6] = new Vector2(0.6f,-1);
				points[53][7] = new Vector2(0.6f,-0.5f);
				points[53][8] = new Vector2(0.6f,-1);
				points[53][9] = new Vector2(0,-1);
				points[54] = new Vector2[10];
				points[54][0] = new Vector2(0,0);
				points[54][1] = new Vector2(0.6f,0);
				points[54][2] = new Vector2(0.6f,-0.5f);
				points[54][3] = new Vector2(0,-0.5f);
				points[54][4] = new Vector2(0.6f,-1);
				points[54][5] = new Vector2(0.6f,-0.5f);
				points[54][6] = new Vector2(0.6f,-1);
				points[54][7] = new Vector2(0,-1);
				points[54][8] = new Vector2(0,0);
				points[54][9] = new Vector2(0,-1);
				points[55] = new Vector2[4];
				points[55][0] = new Vector2(0,0);
				points[55][1] = new Vector2(0.6f,0);
				points[55][2] = new Vector2(0.6f,-1);
				points[55][3] = new Vector2(0.6f,0);
				points[56] = new Vector2[10];
				points[56][0] = new Vector2(0,0);
				points[56][1] = new Vector2(0.6f,0);
				points[56][2] = new Vector2(0.6f,-1);
				points[56][3] = new Vector2(0.6f,0);
				points[56][4] = new Vector2(0,0);
				points[56][5] = new Vector2(0,-1);
				points[56][6] = new Vector2(0.6f,-1);
				points[56][7] = new Vector2(0,-1);
				points[56][8] = new Vector2(0.6f,-0.5f);
				points[56][9] = new Vector2(0,-0.5f);
				points[57] = new Vector2[10];
				points[57][0] = new Vector2(0,0);
				points[57][1] = new Vector2(0.6f,0);
				points[57][2] = new Vector2(0.6f,-1);
				points[57][3] = new Vector2(0.6f,0);
				points[57][4] = new Vector2(0.6f,-1);
				points[57][5] = new Vector2(0,-1);
				points[57][6] = new Vector2(0.6f,-0.5f);
				points[57][7] = new Vector2(0,-0.5f);
				points[57][8] = new Vector2(0,0);
				points[57][9] = new Vector2(0,-0.5f);
				// Two horizontal pairs, at y -0.25 and -0.75, each spanning the full 0.6 width.
				points[61] = new Vector2[4];
				points[61][0] = new Vector2(0.6f,-0.25f);
				points[61][1] = new Vector2(0,-0.25f);
				points[61][2] = new Vector2(0.6f,-0.75f);
				points[61][3] = new Vector2(0,-0.75f);
				// Unlike most entries, this one stays within x 0 to 0.3. Its five pairs are the
				// 0.1 stroke from -0.9 to -1, a stroke from -0.75 up to -0.5, a step right to
				// (0.3,-0.5), a rise to (0.3,0), and a top edge back to (0,0).
				points[63] = new Vector2[10];
				points[63][0] = new Vector2(0,-0.9f);
				points[63][1] = new Vector2(0,-1);
				points[63][2] = new Vector2(0,-0.75f);
				points[63][3] = new Vector2(0,-0.5f);
				points[63][4] = new Vector2(0,-0.5f);
				points[63][5] = new Vector2(0.3f,-0.5f);
				points[63][6] = new Vector2(0.3f,0);
				points[63][7] = new Vector2(0.3f,-0.5f);
				points[63][8] = new Vector2(0,0);
				points[63][9] = new Vector2(0.3f,0);
				// Five pairs. The two sides run only from y -1 up to -0.3. Two slanted pairs meet
				// at (0.3,0), and a crossbar spans the width at -0.5.
				points[65] = new Vector2[10];
				points[65][0] = new Vector2(0,-1);
				points[65][1] = new Vector2(0,-0.3f);
				points[65][2] = new Vector2(0.6f,-0.3f);
				points[65][3] = new Vector2(0.6f,-1);
				points[65][4] = new Vector2(0.3f,0);
				points[65][5] = new Vector2(0,-0.3f);
				points[65][6] = new Vector2(0.3f,0);
				points[65][7] = new Vector2(0.6f,-0.3f);
				points[65][8] = new Vector2(0,-0.5f);
				points[65][9] = new Vector2(0.6f,-0.5f);
				// Twenty points make ten pairs, with bevelled corners instead of right angles. For
				// example, (0.447,0) to (0.6,-0.155) cuts across the top-right corner. The lower
				// half mirrors the upper half about y = -0.5, since -0.653 = -1 + 0.347 and -0.845
				// = -1 + 0.155.
				points[66] = new Vector2[20];
				points[66][0] = new Vector2(0,-1);
				points[66][1] = new Vector2(0,0);
				points[66][2] = new Vector2(0.447f,0);
				points[66][3] = new Vector2(0,0);
				points[66][4] = new Vector2(0.447f,0);
				points[66][5] = new Vector2(0.6f,-0.155f);
				points[66][6] = new Vector2(0.6f,-0.347f);
				points[66][7] = new Vector2(0.6f,-0.155f);
				points[66][8] = new Vector2(0.448f,-0.5f);
				points[66][9] = new Vector2(0.6f,-0.347f);
				points[66][10] = new Vector2(0.448f,-0.5f);
				points[66][11] = new Vector2(0,-0.5f);
				points[66][12] = new Vector2(0.6f,-0.653f);
				points[66][13] = new Vector2(0.448f,-0.5f);
				points[66][14] = new Vector2(0.6f,-0.653f);
				points[66][15] = new Vector2(0.6f,-0.845f);
				points[66][16] = new Vector2(0.447f,-1);
				points[66][17] = new Vector2(0.6f,-0.845f);
				points[66][18] = new Vector2(0,-1);
				points[66][19] = new Vector2(0.447f,-1);
				points[67] = new Vector2[6];
				points[67][0] = new Vector2(0.6f,0);
				points[67][1] = new Vector2(0,0);
				points[67][2] = new Vector2(0,0);
				points[67][3] = new Vector2(0,-1);
				points[67][4] = new Vector2(0.6f,-1);
				points[67][5] = new Vector2(0,-1);
				// Reuses the top and bottom bevels of entry 66, (0.447,0) to (0.6,-0.155) and
				// (0.6,-0.845) to (0.447,-1). The right side is one straight pair from -0.155 down
				// to -0.845.
				points[68] = new Vector2[12];
				points[68][0] = new Vector2(0,0);
				points[68][1] = new Vector2(0,-1);
				points[68][2] = new Vector2(0.447f,0);
				points[68][3] = new Vector2(0,0);
				points[68][4] = new Vector2(0.447f,0);
				points[68][5] = new Vector2(0.6f,-0.155f);
				points[68][6] = new Vector2(0.6f,-0.845f);
				points[68][7] = new Vector2(0.6f,-0.155f);
				points[68][8] = new Vector2(0.6f,-0.845f);
				points[68][9] = new Vector2(0.447f,-1);
				points[68][10] = new Vector2(0.447f,-1);
				points[68][11] = new Vector2(0,-1);
				points[69] = new Vector2[8];
				points[69][0] = new Vector2(0,0);
				points[69][1] = new Vector2(0.6f,0);
				points[69][2] = new Vector2(0,0);
				points[69][3] = new Vector2(0,-1);
				points[69][4] = new Vector2(0.6f,-1);
				points[69][5] = new Vector2(0,-1);
				points[69][6] = new Vector2(0,-0.5f);
				points[69][7] = new Vector2(0.3f,-0.5f);
				points[70] = new Vector2[6];
				points[70][0] = new Vector2(0,0);
				points[70][1] = new Vector2(0.6f,0);
				points[70][2] = new Vector2(0,0);
				points[70][3] = new Vector2(0,-1);
				points[70][4] = new Vector2(0,-0.5f);
				points[70][5] = new Vector2(0.3f,-0.5f);
				points[71] = new Vector2[10];
				points[71][0] = new Vector2(0.6f,0);
				points[71][1] = new Vector2(0,0);
				points[71][2] = new Vector2(0,-1);
				points[71][3] = new Vector2(0,0);
				points[71][4] = new Vector2(0.6f,-1);
				points[71][5] = new Vector2(0.6f,-0.5f);
				points[71][6] = new Vector2(0.6f,-1);
				points[71][7] = new Vector2(0,-1);
				points[71][8] = new Vector2(0.3f,-0.5f);
				points[71][9] = new Vector2(0.6f,-0.5f);
				points[72] = new Vector2[6];
				points[72][0] = new Vector2(0,0);
				points[72][1] = new Vector2(0,-1);
				points[72][2] = new Vector2(0.6f,0);
				points[72][3] = new Vector2(0.6f,-1);
				points[72][4] = new Vector2(0,-0.5f);
				points[72][5] = new Vector2(0.6f,-0.5f);
				points[73] = new Vector2[6];
				points[73][0] = new Vector2(0.6f,0);
				points[73][1] = new Vector2(0,0);
				points[73][2] = new Vector2(0.6f,-1);
				points[73][3] = new Vector2(0,-1);
				points[73][4] = new Vector2(0.3f,-1);
				points[73][5] = new Vector2(0.3f,0);
				points[74] = new Vector2[6];
				points[74][0] = new Vector2(0.6f,-1);
				points[74][1] = new Vector2(0,-1);
				points[74][2] = new Vector2(0.6f,-1);
				points[74][3] = new Vector2(0.6f,0);
				points[74][4] = new Vector2(0,-1);
				// The last pair is a short left stroke from (0,-1) up to (0,-0.725), a length of
				// 0.275.
				points[74][5] = new Vector2(0,-0.725f);
				points[75] = new Vector2[6];
				points[75][0] = new Vector2(0,0);
				points[75][1] = new Vector2(0,-1);
				points[75][2] = new Vector2(0,-0.5f);
				points[75][3] = new Vector2(0.6f,0);
				points[75][4] = new Vector2(0,-0.5f);
				points[75][5] = new Vector2(0.6f,-1);
				points[76] = new Vector2[4];
				points[76][0] = new Vector2(0,0);
				points[76][1] = new Vector2(0,-1);
				points[76][2] = new Vector2(0.6f,-1);
				points[76][3] = new Vector2(0,-1);
				// Four pairs: two full-height sides plus two diagonals from the top corners down
				// to the centre (0.3,-0.5).
				points[77] = new Vector2[8];
				points[77][0] = new Vector2(0,0);
				points[77][1] = new Vector2(0,-1);
				points[77][2] = new Vector2(0,0);
				points[77][3] = new Vector2(0.3f,-0.5f);
				points[77][4] = new Vector2(0.6f,0);
				points[77][5] = new Vector2(0.3f,-0.5f);
				points[77][6] = new Vector2(0.6f,0);
				points[77][7] = new Vector2(0.6f,-1);
				points[78] = new Vector2[6];
				points[78][0] = new Vector2(0,0);
				points[78][1] = new Vector2(0,-1);
				points[78][2] = new Vector2(0.6f,0);
				points[78][3] = new Vector2(0.6f,-1);
				points[78][4] = new Vector2(0.6f,-1);
				points[78][5] = new Vector2(0,0);
				points[79] = new Vector2[8];
				points[79][0] = new Vector2(0,0);
				points[79][1] = new Vector2(0,-1);
				points[79][2] = new Vector2(0.6f,0);
				points[79][3] = new Vector2(0.6f,-1);
				points[79][4] = new Vector2(0.6f,-1);
				points[79][5] = new Vector2(0,-1);
				points[79][6] = new Vector2(0.6f,0);
				points[79][7] = new Vector2(0,0);
				points[80] = new Vector2[8];
				points[80][0] = new Vector2(0,0);
				points[80][1] = new Vector2(0,-1);
				points[80][2] = new Vector2(0.6f,0);
				points[80][3] = new Vector2(0,0);
				points[80][4] = new Vector2(0,-0.5f);
				points[80][5] = new Vector2(0.6f,-0.5f);
				points[80][6] = new Vector2(0.6f,0);
				points[80][7] = new Vector2(0.6f,-0.5f);
				// The first four pairs are the same box edges as entry 79, in another order. The
				// fifth adds a diagonal from the bottom-right corner to the centre (0.3,-0.5).
				points[81] = new Vector2[10];
				points[81][0] = new Vector2(0.6f,0);
				points[81][1] = new Vector2(0,0);
				points[81][2] = new Vector2(0,0);
				points[81][3] = new Vector2(0,-1);
				points[81][4] = new Vector2(0.6f,-1);
				points[81][5] = new Vector2(0,-1);
				points[81][6] = new Vector2(0.6f,0);
				points[81][7] = new Vector2(0.6f,-1);
				points[81][8] = new Vector2(0.6f,-1);
				points[81][9] = new Vector2(0.3f,-0.5f);
				// The first eight points match entry 80 exactly. The extra pair runs from
				// (0.15,-0.5) to the bottom-right corner (0.6,-1).
				points[82] = new Vector2[10];
				points[82][0] = new Vector2(0,0);
				points[82][1] = new Vector2(0,-1);
				points[82][2] = new Vector2(0.6f,0);
				points[82][3] = new Vector2(0,0);
				points[82][4] = new Vector2(0,-0.5f);
				points[82][5] = new Vector2(0.6f,-0.5f);
				points[82][6] = new Vector2(0.6f,0);
				points[82][7] = new Vector2(0.6f,-0.5f);
				points[82][8] = new Vector2(0.15f,-0.5f);
				points[82][9] = new Vector2(0.6f,-1);
				// Holds the same ten points in the same order as entry 53, but as a separate
				// array, so editing one does not change the other.
				points[83] = new Vector2[10];
				points[83][0] = new Vector2(0,0);
				points[83][1] = new Vector2(0.6f,0);
				points[83][2] = new Vector2(0,0);
				points[83][3] = new Vector2(0,-0.5f);
				points[83][4] = new Vector2(0.6f,-0.5f);
				points[83][5] = new Vector2(0,-0.5f);
				points[83][6] = new Vector2(0.6f,-1);
				points[83][7] = new Vector2(0.6f,-0.5f);
				points[83][8] = new Vector2(0.6f,-1);
				points[83][9] = new Vector2(0,-1);
				points[84] = new Vector2[4];
				points[84][0] = new Vector2(0.6f,0);
				points[84][1] = new Vector2(0,0);
				points[84][2] = new Vector2(0.3f,-1);
				points[84][3] = new Vector2(0.3f,0);
				points[85] = new Vector2[6];
				points[85][0] = new Vector2(0,0);
				points[85][1] = new Vector2(0,-1);
				points[85][2] = new Vector2(0.6f,0);
				points[85][3] = new Vector2(0.6f,-1);
				points[85][4] = new Vector2(0.6f,-1);
				points[85][5] = new Vector2(0,-1);
				// Two pairs share the bottom-centre point (0.3,-1), each rising to one top corner.
				points[86] = new Vector2[4];
				points[86][0] = new Vector2(0.3f,-1);
				points[86][1] = new Vector2(0,0);
				points[86][2] = new Vector2(0.3f,-1);
				points[86][3] = new Vector2(0.6f,0);
				// Entry 77 reflected about y = -0.5. The sides are unchanged, and the diagonals
				// now start from the bottom corners and meet at (0.3,-0.5).
				points[87] = new Vector2[8];
				points[87][0] = new Vector2(0,0);
				points[87][1] = new Vector2(0,-1);
				points[87][2] = new Vector2(0,-1);
				points[87][3] = new Vector2(0.3f,-0.5f);
				points[87][4] = new Vector2(0.6f,-1);
				points[87][5] = new Vector2(0.3f,-0.5f);
				points[87][6] = new Vector2(0.6f,0);
				points[87][7] = new Vector2(0.6f,-1);
				points[88] = new Vector2[4];
				points[88][0] = new Vector2(0.6f,-1);
				points[88][1] = new Vector2(0,0);
				points[88][2] = new Vector2(0.6f,0);
				points[88][3] = new Vector2(0,-1);
				// Three pairs, each ending at (0.3,-0.5): two from the top corners and one from
				// (0.3,-1).
				points[89] = new Vector2[6];
				points[89][0] = new Vector2(0,0);
				points[89][1] = new Vector2(0.3f,-0.5f);
				points[89][2] = new Vector2(0.6f,0);
				points[89][3] = new Vector2(0.3f,-0.5f);
				points[89][4] = new Vector2(0.3f,-1);
				points[89][5] = new Vector2(0.3f,-0.5f);
				points[90] = new Vector2[6];
				points[90][0] = new Vector2(0.6f,0);
				points[90][1] = new Vector2(0,0);
				points[90][2] = new Vector2(0.6f,0);
				points[90][3] = new Vector2(0,-1);
				points[90][4] = new Vector2(0.6f,-1);
				points[90][5] = new Vector2(0,-1);
			}
			// Returns the cached array itself rather than a copy. Any caller that writes into an
			// inner array changes the shapes every other caller sees.
			return points;
		}
	}
}
