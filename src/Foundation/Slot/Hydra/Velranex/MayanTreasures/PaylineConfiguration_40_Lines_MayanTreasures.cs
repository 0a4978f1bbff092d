/*
 * Fills the two tables the PaylineConfiguration base works on: forty row patterns with one row
 * number per reel, and one colour per pattern. From pattern 4 on, each odd-indexed pattern is the
 * one before it flipped top to bottom.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
    /// <summary>
    /// Forty paylines over five reels of four rows (rows 1 to 4 from the top).
    /// </summary>
    public class PaylineConfiguration_40_Lines_MayanTreasures : PaylineConfiguration
    {
        protected override void SetPaylineShapes()
        {
            // paylines[n][r] is the row, 1 to 4, that pattern n crosses on reel r, so every inner
            // array has exactly five entries.
            paylines = new int[40][];

            // Patterns 0 to 3 run straight along each row.
            paylines[0] = new int[] { 1, 1, 1, 1, 1 };
            paylines[1] = new int[] { 2, 2, 2, 2, 2 };
            paylines[2] = new int[] { 3, 3, 3, 3, 3 };
            paylines[3] = new int[] { 4, 4, 4, 4, 4 };
            // Flipped pairs map row r to 5 − r: {1,2,3,2,1} becomes {4,3,2,3,4}.
            paylines[4] = new int[] { 1, 2, 3, 2, 1 };
            paylines[5] = new int[] { 4, 3, 2, 3, 4 };
            paylines[6] = new int[] { 2, 3, 4, 3, 2 };
            paylines[7] = new int[] { 3, 2, 1, 2, 3 };
            // Patterns 8 to 11 stay on one row except for a one-row step on the centre reel.
            paylines[8] = new int[] { 1, 1, 2, 1, 1 };
            paylines[9] = new int[] { 4, 4, 3, 4, 4 };
            paylines[10] = new int[] { 2, 2, 1, 2, 2 };
            paylines[11] = new int[] { 3, 3, 4, 3, 3 };
            paylines[12] = new int[] { 2, 1, 1, 1, 2 };
            paylines[13] = new int[] { 3, 4, 4, 4, 3 };
            // Patterns 12 to 17 hold the middle three reels on one row and move the two end reels
            // one row away.
            paylines[14] = new int[] { 1, 2, 2, 2, 1 };
            paylines[15] = new int[] { 4, 3, 3, 3, 4 };
            paylines[16] = new int[] { 2, 3, 3, 3, 2 };
            paylines[17] = new int[] { 3, 2, 2, 2, 3 };
            paylines[18] = new int[] { 1, 2, 1, 2, 1 };
            paylines[19] = new int[] { 4, 3, 4, 3, 4 };
            // Patterns 18 to 23 zigzag between two neighbouring rows.
            paylines[20] = new int[] { 2, 1, 2, 1, 2 };
            paylines[21] = new int[] { 3, 4, 3, 4, 3 };
            paylines[22] = new int[] { 2, 3, 2, 3, 2 };
            paylines[23] = new int[] { 3, 2, 3, 2, 3 };
            // Patterns 24 to 27 move only the centre reel, by two rows.
            paylines[24] = new int[] { 1, 1, 3, 1, 1 };
            paylines[25] = new int[] { 4, 4, 2, 4, 4 };
            paylines[26] = new int[] { 2, 2, 4, 2, 2 };
            paylines[27] = new int[] { 3, 3, 1, 3, 3 };
            // Patterns 28 to 31 zigzag between rows two apart.
            paylines[28] = new int[] { 1, 3, 1, 3, 1 };
            paylines[29] = new int[] { 4, 2, 4, 2, 4 };
            paylines[30] = new int[] { 2, 4, 2, 4, 2 };
            paylines[31] = new int[] { 3, 1, 3, 1, 3 };
            // Patterns 32 to 37 climb or fall across the rows like a staircase, ending at the
            // opposite edge.
            paylines[32] = new int[] { 1, 2, 3, 4, 4 };
            paylines[33] = new int[] { 4, 3, 2, 1, 1 };
            paylines[34] = new int[] { 1, 1, 2, 3, 4 };
            paylines[35] = new int[] { 4, 4, 3, 2, 1 };
            paylines[36] = new int[] { 2, 1, 2, 3, 4 };
            paylines[37] = new int[] { 3, 4, 3, 2, 1 };
            // The last pair again steps the centre reel one row, like 8 to 11, but from rows 2 and
            // 3.
            paylines[38] = new int[] { 2, 2, 3, 2, 2 };
            paylines[39] = new int[] { 3, 3, 2, 3, 3 };
        }

        protected override void SetPaylineColors()
        {
            // Payline colours are blank placeholders.
            paylineColors = new PhantomColor[40];
            // One colour per pattern with the same length of 40, so colour i belongs to pattern i;
            // all four components are 1 for every line.
            for (int i = 0; i < paylineColors.Length; i++)
            {
                paylineColors[i] = new PhantomColor(1f, 1f, 1f, 1f);
            }
        }
    }
}
