/*
 * Builds fixed 256-entry color lookup tables in which a byte index selects an opaque RGB color,
 * and maps a shade in a short water table to its slot in the full table. Palette and
 * PaletteWithWater hold the same colors except for indices 230 to 239, which only PaletteWithWater
 * fills. WaterPalette lists those same ten water colors from index 0. GetWaterIndexInComplete
 * links the two by looking up a WaterPalette color and searching PaletteWithWater from 230 for an
 * equal entry. No fields are kept, so every property read builds a new array, nothing is shared
 * between callers, and the calls can be made in any order.
 */
using System.Drawing;

namespace Jalririo.TP4
{
    /// <summary>
    /// Holds only static properties and one static method with no backing fields, so nothing is
    /// cached: each table is rebuilt from the literal values below every time it is read.
    /// </summary>
    class PaletteClass
    {
        /// <summary>
        /// Base table with no water colors: indices 230 to 242 are never assigned, so they keep the
        /// array's default value, while every other index from 0 to 255 gets an explicit opaque
        /// color.
        /// </summary>
        public static Color[] Palette
        {
            get {
                // A new Color array starts with every slot set to default(Color), which is
                // Color.Empty with all four ARGB bytes zero, alpha included. Any index not
                // assigned below keeps that value, and == does not treat it as equal to
                // Color.FromArgb(0, 0, 0), because the alpha and the internal state differ.
                Color[] ans = new Color[256];
                // Indices 0 to 9 are all opaque black; the three-argument FromArgb overload sets
                // alpha to 255, and each channel argument must lie in 0 to 255, which every
                // literal in this file does.
                ans[0] = Color.FromArgb(0, 0, 0);
                ans[1] = Color.FromArgb(0, 0, 0);
                ans[2] = Color.FromArgb(0, 0, 0);
                ans[3] = Color.FromArgb(0, 0, 0);
                ans[4] = Color.FromArgb(0, 0, 0);
                ans[5] = Color.FromArgb(0, 0, 0);
                ans[6] = Color.FromArgb(0, 0, 0);
                ans[7] = Color.FromArgb(0, 0, 0);
                ans[8] = Color.FromArgb(0, 0, 0);
                ans[9] = Color.FromArgb(0, 0, 0);
                // From index 10 up to 225 the entries form 18 consecutive groups of 12, here 10 to
                // 21 and then 22 to 33, 34 to 45 and so on. In each group the first entry is the
                // darkest and the last the lightest, so a group's start index plus a step from 0
                // to 11 picks a shade: for example 22 plus 5 gives index 27.
                ans[10] = Color.FromArgb(23, 35, 35);
                ans[11] = Color.FromArgb(35, 51, 51);
                ans[12] = Color.FromArgb(47, 67, 67);
                ans[13] = Color.FromArgb(63, 83, 83);
                ans[14] = Color.FromArgb(75, 99, 99);
                ans[15] = Color.FromArgb(91, 115, 115);
                ans[16] = Color.FromArgb(111, 131, 131);
                ans[17] = Color.FromArgb(131, 151, 151);
                ans[18] = Color.FromArgb(159, 175, 175);
                ans[19] = Color.FromArgb(183, 195, 195);
                ans[20] = Color.FromArgb(211, 219, 219);
                ans[21] = Color.FromArgb(239, 243, 243);
                // Group 34 to 45 follows the same 12-step pattern; to recolor one group, keep all
                // 12 indices filled so the next group still starts on a multiple-of-12 offset from
                // 10.
                ans[22] = Color.FromArgb(51, 47, 0);
                ans[23] = Color.FromArgb(63, 59, 0);
                ans[24] = Color.FromArgb(79, 75, 11);
                ans[25] = Color.FromArgb(91, 91, 19);
                ans[26] = Color.FromArgb(107, 107, 31);
                ans[27] = Color.FromArgb(119, 123, 47);
                ans[28] = Color.FromArgb(135, 139, 59);
                ans[29] = Color.FromArgb(151, 155, 79);
                ans[30] = Color.FromArgb(167, 175, 95);
                ans[31] = Color.FromArgb(187, 191, 115);
                ans[32] = Color.FromArgb(203, 207, 139);
                ans[33] = Color.FromArgb(223, 227, 163);
                ans[34] = Color.FromArgb(67, 43, 7);
                ans[35] = Color.FromArgb(87, 59, 11);
                ans[36] = Color.FromArgb(111, 75, 23);
                ans[37] = Color.FromArgb(127, 87, 31);
                ans[38] = Color.FromArgb(143, 99, 39);
                ans[39] = Color.FromArgb(159, 115, 51);
                ans[40] = Color.FromArgb(179, 131, 67);
                ans[41] = Color.FromArgb(191, 151, 87);
                ans[42] = Color.FromArgb(203, 175, 111);
                ans[43] = Color.FromArgb(219, 199, 135);
                ans[44] = Color.FromArgb(231, 219, 163);
                ans[45] = Color.FromArgb(247, 239, 195);
                // The steps inside a group are not even: red jumps from 35 to 79 between 58 and
                // 59, then rises by 16 per step up to 143 at index 63.
                ans[46] = Color.FromArgb(71, 27, 0);
                ans[47] = Color.FromArgb(95, 43, 0);
                ans[48] = Color.FromArgb(119, 63, 0);
                ans[49] = Color.FromArgb(143, 83, 7);
                ans[50] = Color.FromArgb(167, 111, 7);
                ans[51] = Color.FromArgb(191, 139, 15);
                ans[52] = Color.FromArgb(215, 167, 19);
                ans[53] = Color.FromArgb(243, 203, 27);
                ans[54] = Color.FromArgb(255, 231, 47);
                ans[55] = Color.FromArgb(255, 243, 95);
                ans[56] = Color.FromArgb(255, 251, 143);
                ans[57] = Color.FromArgb(255, 255, 195);
                ans[58] = Color.FromArgb(35, 0, 0);
                ans[59] = Color.FromArgb(79, 0, 0);
                ans[60] = Color.FromArgb(95, 7, 7);
                ans[61] = Color.FromArgb(111, 15, 15);
                ans[62] = Color.FromArgb(127, 27, 27);
                ans[63] = Color.FromArgb(143, 39, 39);
                ans[64] = Color.FromArgb(163, 59, 59);
                ans[65] = Color.FromArgb(179, 79, 79);
                ans[66] = Color.FromArgb(199, 103, 103);
                ans[67] = Color.FromArgb(215, 127, 127);
                ans[68] = Color.FromArgb(235, 159, 159);
                ans[69] = Color.FromArgb(255, 191, 191);
                ans[70] = Color.FromArgb(27, 51, 19);
                ans[71] = Color.FromArgb(35, 63, 23);
                ans[72] = Color.FromArgb(47, 79, 31);
                ans[73] = Color.FromArgb(59, 95, 39);
                ans[74] = Color.FromArgb(71, 111, 43);
                ans[75] = Color.FromArgb(87, 127, 51);
                ans[76] = Color.FromArgb(99, 143, 59);
                ans[77] = Color.FromArgb(115, 155, 67);
                ans[78] = Color.FromArgb(131, 171, 75);
                ans[79] = Color.FromArgb(147, 187, 83);
                ans[80] = Color.FromArgb(163, 203, 95);
                ans[81] = Color.FromArgb(183, 219, 103);
                // Group 94 to 105 is the last one before the blank line; the grouping continues
                // unchanged from 106, so the blank line marks no boundary in the data.
                ans[82] = Color.FromArgb(31, 55, 27);
                ans[83] = Color.FromArgb(47, 71, 35);
                ans[84] = Color.FromArgb(59, 83, 43);
                ans[85] = Color.FromArgb(75, 99, 55);
                ans[86] = Color.FromArgb(91, 111, 67);
                ans[87] = Color.FromArgb(111, 135, 79);
                ans[88] = Color.FromArgb(135, 159, 95);
                ans[89] = Color.FromArgb(159, 183, 111);
                ans[90] = Color.FromArgb(183, 207, 127);
                ans[91] = Color.FromArgb(195, 219, 147);
                ans[92] = Color.FromArgb(207, 231, 167);
                ans[93] = Color.FromArgb(223, 247, 191);
                ans[94] = Color.FromArgb(15, 63, 0);
                ans[95] = Color.FromArgb(19, 83, 0);
                ans[96] = Color.FromArgb(23, 103, 0);
                ans[97] = Color.FromArgb(31, 123, 0);
                ans[98] = Color.FromArgb(39, 143, 7);
                ans[99] = Color.FromArgb(55, 159, 23);
                ans[100] = Color.FromArgb(71, 175, 39);
                ans[101] = Color.FromArgb(91, 191, 63);
                ans[102] = Color.FromArgb(111, 207, 87);
                ans[103] = Color.FromArgb(139, 223, 115);
                ans[104] = Color.FromArgb(163, 239, 143);
                ans[105] = Color.FromArgb(195, 255, 179);

                // Group 106 to 117 brightens all three channels together, ending with red at 255
                // while green and blue keep rising.
                ans[106] = Color.FromArgb(79, 43, 19);
                ans[107] = Color.FromArgb(99, 55, 27);
                ans[108] = Color.FromArgb(119, 71, 43);
                ans[109] = Color.FromArgb(139, 87, 59);
                ans[110] = Color.FromArgb(167, 99, 67);
                ans[111] = Color.FromArgb(187, 115, 83);
                ans[112] = Color.FromArgb(207, 131, 99);
                ans[113] = Color.FromArgb(215, 151, 115);
                ans[114] = Color.FromArgb(227, 171, 131);
                ans[115] = Color.FromArgb(239, 191, 151);
                ans[116] = Color.FromArgb(247, 207, 171);
                ans[117] = Color.FromArgb(255, 227, 195);
                ans[118] = Color.FromArgb(15, 19, 55);
                ans[119] = Color.FromArgb(39, 43, 87);
                ans[120] = Color.FromArgb(51, 55, 103);
                ans[121] = Color.FromArgb(63, 67, 119);
                ans[122] = Color.FromArgb(83, 83, 139);
                ans[123] = Color.FromArgb(99, 99, 155);
                ans[124] = Color.FromArgb(119, 119, 175);
                ans[125] = Color.FromArgb(139, 139, 191);
                ans[126] = Color.FromArgb(159, 159, 207);
                ans[127] = Color.FromArgb(183, 183, 223);
                ans[128] = Color.FromArgb(211, 211, 239);
                ans[129] = Color.FromArgb(239, 239, 255);
                // Group 142 to 153 starts at index 142, which is 10 plus 11 times 12.
                ans[130] = Color.FromArgb(0, 27, 111);
                ans[131] = Color.FromArgb(0, 39, 151);
                ans[132] = Color.FromArgb(7, 51, 167);
                ans[133] = Color.FromArgb(15, 67, 187);
                ans[134] = Color.FromArgb(27, 83, 203);
                ans[135] = Color.FromArgb(43, 103, 223);
                ans[136] = Color.FromArgb(67, 135, 227);
                ans[137] = Color.FromArgb(91, 163, 231);
                ans[138] = Color.FromArgb(119, 187, 239);
                ans[139] = Color.FromArgb(143, 211, 243);
                ans[140] = Color.FromArgb(175, 231, 251);
                ans[141] = Color.FromArgb(215, 247, 255);
                ans[142] = Color.FromArgb(11, 43, 15);
                ans[143] = Color.FromArgb(15, 55, 23);
                ans[144] = Color.FromArgb(23, 71, 31);
                ans[145] = Color.FromArgb(35, 83, 43);
                ans[146] = Color.FromArgb(47, 99, 59);
                ans[147] = Color.FromArgb(59, 115, 75);
                ans[148] = Color.FromArgb(79, 135, 95);
                ans[149] = Color.FromArgb(99, 155, 119);
                ans[150] = Color.FromArgb(123, 175, 139);
                ans[151] = Color.FromArgb(147, 199, 167);
                ans[152] = Color.FromArgb(175, 219, 195);
                ans[153] = Color.FromArgb(207, 243, 223);
                // Group 154 to 165 runs through index 165; the next group begins at 166.
                ans[154] = Color.FromArgb(63, 0, 95);
                ans[155] = Color.FromArgb(75, 7, 115);
                ans[156] = Color.FromArgb(83, 15, 127);
                ans[157] = Color.FromArgb(95, 31, 143);
                ans[158] = Color.FromArgb(107, 43, 155);
                ans[159] = Color.FromArgb(123, 63, 171);
                ans[160] = Color.FromArgb(135, 83, 187);
                ans[161] = Color.FromArgb(155, 103, 199);
                ans[162] = Color.FromArgb(171, 127, 215);
                ans[163] = Color.FromArgb(191, 155, 231);
                ans[164] = Color.FromArgb(215, 195, 243);
                ans[165] = Color.FromArgb(243, 235, 255);
                // Group 166 to 177 raises only red up to index 173, where red reaches 255; after
                // that red cannot rise further, so the later steps lighten the color by raising
                // green and blue instead, for example 79 and 67 at index 174.
                ans[166] = Color.FromArgb(63, 0, 0);
                ans[167] = Color.FromArgb(87, 0, 0);
                ans[168] = Color.FromArgb(115, 0, 0);
                ans[169] = Color.FromArgb(143, 0, 0);
                ans[170] = Color.FromArgb(171, 0, 0);
                ans[171] = Color.FromArgb(199, 0, 0);
                ans[172] = Color.FromArgb(227, 7, 0);
                ans[173] = Color.FromArgb(255, 7, 0);
                ans[174] = Color.FromArgb(255, 79, 67);
                ans[175] = Color.FromArgb(255, 123, 115);
                ans[176] = Color.FromArgb(255, 171, 163);
                ans[177] = Color.FromArgb(255, 219, 215);
                ans[178] = Color.FromArgb(79, 39, 0);
                ans[179] = Color.FromArgb(111, 51, 0);
                ans[180] = Color.FromArgb(147, 63, 0);
                ans[181] = Color.FromArgb(183, 71, 0);
                ans[182] = Color.FromArgb(219, 79, 0);
                ans[183] = Color.FromArgb(255, 83, 0);
                ans[184] = Color.FromArgb(255, 111, 23);
                ans[185] = Color.FromArgb(255, 139, 51);
                ans[186] = Color.FromArgb(255, 163, 79);
                ans[187] = Color.FromArgb(255, 183, 107);
                ans[188] = Color.FromArgb(255, 203, 135);
                ans[189] = Color.FromArgb(255, 219, 163);
                // Group 190 to 201 keeps red at 0 for its first four entries. Index 194 here holds
                // (7, 107, 99), the same color as water index 230 in PaletteWithWater, so a search
                // for that color over the whole table would stop at 194 first.
                ans[190] = Color.FromArgb(0, 51, 47);
                ans[191] = Color.FromArgb(0, 63, 55);
                ans[192] = Color.FromArgb(0, 75, 67);
                ans[193] = Color.FromArgb(0, 87, 79);
                ans[194] = Color.FromArgb(7, 107, 99);
                ans[195] = Color.FromArgb(23, 127, 119);
                ans[196] = Color.FromArgb(43, 147, 143);
                ans[197] = Color.FromArgb(71, 167, 163);
                ans[198] = Color.FromArgb(99, 187, 187);
                ans[199] = Color.FromArgb(131, 207, 207);
                ans[200] = Color.FromArgb(171, 231, 231);
                ans[201] = Color.FromArgb(207, 255, 255);
                ans[202] = Color.FromArgb(63, 0, 27);
                ans[203] = Color.FromArgb(91, 0, 39);
                ans[204] = Color.FromArgb(119, 0, 59);
                ans[205] = Color.FromArgb(147, 7, 75);
                ans[206] = Color.FromArgb(179, 11, 99);
                ans[207] = Color.FromArgb(199, 31, 119);
                ans[208] = Color.FromArgb(219, 59, 143);
                ans[209] = Color.FromArgb(239, 91, 171);
                ans[210] = Color.FromArgb(243, 119, 187);
                ans[211] = Color.FromArgb(247, 151, 203);
                ans[212] = Color.FromArgb(251, 183, 223);
                ans[213] = Color.FromArgb(255, 215, 239);
                // Group 214 to 225 is the last 12-entry group; 225 is 10 plus 18 times 12 minus 1.
                ans[214] = Color.FromArgb(39, 19, 0);
                ans[215] = Color.FromArgb(55, 31, 7);
                ans[216] = Color.FromArgb(71, 47, 15);
                ans[217] = Color.FromArgb(91, 63, 31);
                ans[218] = Color.FromArgb(107, 83, 51);
                ans[219] = Color.FromArgb(123, 103, 75);
                ans[220] = Color.FromArgb(143, 127, 107);
                ans[221] = Color.FromArgb(163, 147, 127);
                ans[222] = Color.FromArgb(187, 171, 147);
                ans[223] = Color.FromArgb(207, 195, 171);
                ans[224] = Color.FromArgb(231, 219, 195);
                ans[225] = Color.FromArgb(255, 243, 223);
                // Indices 226 to 229 are four single colors rather than a ramp, and they are
                // identical in PaletteWithWater.
                ans[226] = Color.FromArgb(255, 0, 255);
                ans[227] = Color.FromArgb(255, 183, 0);
                ans[228] = Color.FromArgb(255, 219, 0);
                ans[229] = Color.FromArgb(255, 255, 0);
                // Indices 230 to 242 are skipped, so reading them from this table yields
                // Color.Empty. Indices 243 to 245 form a short three-step run whose last entry is
                // the lightest.
                ans[243] = Color.FromArgb(0, 0, 99);
                ans[244] = Color.FromArgb(27, 43, 139);
                ans[245] = Color.FromArgb(39, 59, 151);
                // Indices 246 to 255 are opaque black, like 0 to 9, so every index above 245 and
                // every index below 10 maps to the same color.
                ans[246] = Color.FromArgb(0, 0, 0);
                ans[247] = Color.FromArgb(0, 0, 0);
                ans[248] = Color.FromArgb(0, 0, 0);
                ans[249] = Color.FromArgb(0, 0, 0);
                ans[250] = Color.FromArgb(0, 0, 0);
                ans[251] = Color.FromArgb(0, 0, 0);
                ans[252] = Color.FromArgb(0, 0, 0);
                ans[253] = Color.FromArgb(0, 0, 0);
                ans[254] = Color.FromArgb(0, 0, 0);
                ans[255] = Color.FromArgb(0, 0, 0);
                // The caller receives the freshly built array and owns it; writing into it changes
                // no later result of this property or of PaletteWithWater.
                return ans;
            }
        }
        /// <summary>
        /// Same table as Palette with the ten water colors written into 230 to 239. Indices 240 to
        /// 242 stay unassigned here as well, so outside 230 to 239 the two tables are equal index
        /// by index, including the slots left at Color.Empty.
        /// </summary>
        public static Color[] PaletteWithWater
        {
            get
            {
                // Allocated anew on every read; GetWaterIndexInComplete reads this property inside
                // its loop, so each comparison there builds and fills a whole 256-entry table.
                Color[] ans = new Color[256];
                // Indices 0 to 229 repeat Palette entry for entry; a color changed in one table
                // has to be changed in the other to keep them equal outside the water range.
                ans[0] = Color.FromArgb(0, 0, 0);
                ans[1] = Color.FromArgb(0, 0, 0);
                ans[2] = Color.FromArgb(0, 0, 0);
                ans[3] = Color.FromArgb(0, 0, 0);
                ans[4] = Color.FromArgb(0, 0, 0);
                ans[5] = Color.FromArgb(0, 0, 0);
                ans[6] = Color.FromArgb(0, 0, 0);
                ans[7] = Color.FromArgb(0, 0, 0);
                ans[8] = Color.FromArgb(0, 0, 0);
                ans[9] = Color.FromArgb(0, 0, 0);
                ans[10] = Color.FromArgb(23, 35, 35);
                ans[11] = Color.FromArgb(35, 51, 51);
                ans[12] = Color.FromArgb(47, 67, 67);
                ans[13] = Color.FromArgb(63, 83, 83);
                ans[14] = Color.FromArgb(75, 99, 99);
                ans[15] = Color.FromArgb(91, 115, 115);
                ans[16] = Color.FromArgb(111, 131, 131);
                ans[17] = Color.FromArgb(131, 151, 151);
                ans[18] = Color.FromArgb(159, 175, 175);
                ans[19] = Color.FromArgb(183, 195, 195);
                ans[20] = Color.FromArgb(211, 219, 219);
                ans[21] = Color.FromArgb(239, 243, 243);
                // The 12-entry groups start at the same indices as in Palette, 10, 22, 34 and
                // onward, so a shade index means the same color in both tables.
                ans[22] = Color.FromArgb(51, 47, 0);
                ans[23] = Color.FromArgb(63, 59, 0);
                ans[24] = Color.FromArgb(79, 75, 11);
                ans[25] = Color.FromArgb(91, 91, 19);
                ans[26] = Color.FromArgb(107, 107, 31);
                ans[27] = Color.FromArgb(119, 123, 47);
                ans[28] = Color.FromArgb(135, 139, 59);
                ans[29] = Color.FromArgb(151, 155, 79);
                ans[30] = Color.FromArgb(167, 175, 95);
                ans[31] = Color.FromArgb(187, 191, 115);
                ans[32] = Color.FromArgb(203, 207, 139);
                ans[33] = Color.FromArgb(223, 227, 163);
                ans[34] = Color.FromArgb(67, 43, 7);
                ans[35] = Color.FromArgb(87, 59, 11);
                ans[36] = Color.FromArgb(111, 75, 23);
                ans[37] = Color.FromArgb(127, 87, 31);
                ans[38] = Color.FromArgb(143, 99, 39);
                ans[39] = Color.FromArgb(159, 115, 51);
                ans[40] = Color.FromArgb(179, 131, 67);
                ans[41] = Color.FromArgb(191, 151, 87);
                ans[42] = Color.FromArgb(203, 175, 111);
                ans[43] = Color.FromArgb(219, 199, 135);
                ans[44] = Color.FromArgb(231, 219, 163);
                ans[45] = Color.FromArgb(247, 239, 195);
                ans[46] = Color.FromArgb(71, 27, 0);
                ans[47] = Color.FromArgb(95, 43, 0);
                ans[48] = Color.FromArgb(119, 63, 0);
                ans[49] = Color.FromArgb(143, 83, 7);
                ans[50] = Color.FromArgb(167, 111, 7);
                ans[51] = Color.FromArgb(191, 139, 15);
                ans[52] = Color.FromArgb(215, 167, 19);
                ans[53] = Color.FromArgb(243, 203, 27);
                ans[54] = Color.FromArgb(255, 231, 47);
                ans[55] = Color.FromArgb(255, 243, 95);
                ans[56] = Color.FromArgb(255, 251, 143);
                ans[57] = Color.FromArgb(255, 255, 195);
                ans[58] = Color.FromArgb(35, 0, 0);
                ans[59] = Color.FromArgb(79, 0, 0);
                ans[60] = Color.FromArgb(95, 7, 7);
                ans[61] = Color.FromArgb(111, 15, 15);
                ans[62] = Color.FromArgb(127, 27, 27);
                ans[63] = Color.FromArgb(143, 39, 39);
                ans[64] = Color.FromArgb(163, 59, 59);
                ans[65] = Color.FromArgb(179, 79, 79);
                ans[66] = Color.FromArgb(199, 103, 103);
                ans[67] = Color.FromArgb(215, 127, 127);
                ans[68] = Color.FromArgb(235, 159, 159);
                ans[69] = Color.FromArgb(255, 191, 191);
                ans[70] = Color.FromArgb(27, 51, 19);
                ans[71] = Color.FromArgb(35, 63, 23);
                ans[72] = Color.FromArgb(47, 79, 31);
                ans[73] = Color.FromArgb(59, 95, 39);
                ans[74] = Color.FromArgb(71, 111, 43);
                ans[75] = Color.FromArgb(87, 127, 51);
                ans[76] = Color.FromArgb(99, 143, 59);
                ans[77] = Color.FromArgb(115, 155, 67);
                ans[78] = Color.FromArgb(131, 171, 75);
                ans[79] = Color.FromArgb(147, 187, 83);
                ans[80] = Color.FromArgb(163, 203, 95);
                ans[81] = Color.FromArgb(183, 219, 103);
                ans[82] = Color.FromArgb(31, 55, 27);
                ans[83] = Color.FromArgb(47, 71, 35);
                ans[84] = Color.FromArgb(59, 83, 43);
                ans[85] = Color.FromArgb(75, 99, 55);
                ans[86] = Color.FromArgb(91, 111, 67);
                ans[87] = Color.FromArgb(111, 135, 79);
                ans[88] = Color.FromArgb(135, 159, 95);
                ans[89] = Color.FromArgb(159, 183, 111);
                ans[90] = Color.FromArgb(183, 207, 127);
                ans[91] = Color.FromArgb(195, 219, 147);
                ans[92] = Color.FromArgb(207, 231, 167);
                ans[93] = Color.FromArgb(223, 247, 191);
                ans[94] = Color.FromArgb(15, 63, 0);
                ans[95] = Color.FromArgb(19, 83, 0);
                ans[96] = Color.FromArgb(23, 103, 0);
                ans[97] = Color.FromArgb(31, 123, 0);
                ans[98] = Color.FromArgb(39, 143, 7);
                ans[99] = Color.FromArgb(55, 159, 23);
                ans[100] = Color.FromArgb(71, 175, 39);
                ans[101] = Color.FromArgb(91, 191, 63);
                ans[102] = Color.FromArgb(111, 207, 87);
                ans[103] = Color.FromArgb(139, 223, 115);
                ans[104] = Color.FromArgb(163, 239, 143);
                ans[105] = Color.FromArgb(195, 255, 179);

                // Group 106 to 117 matches the one in Palette; the blank line above again marks no
                // group boundary.
                ans[106] = Color.FromArgb(79, 43, 19);
                ans[107] = Color.FromArgb(99, 55, 27);
                ans[108] = Color.FromArgb(119, 71, 43);
                ans[109] = Color.FromArgb(139, 87, 59);
                ans[110] = Color.FromArgb(167, 99, 67);
                ans[111] = Color.FromArgb(187, 115, 83);
                ans[112] = Color.FromArgb(207, 131, 99);
                ans[113] = Color.FromArgb(215, 151, 115);
                ans[114] = Color.FromArgb(227, 171, 131);
                ans[115] = Color.FromArgb(239, 191, 151);
                ans[116] = Color.FromArgb(247, 207, 171);
                ans[117] = Color.FromArgb(255, 227, 195);
                ans[118] = Color.FromArgb(15, 19, 55);
                ans[119] = Color.FromArgb(39, 43, 87);
                ans[120] = Color.FromArgb(51, 55, 103);
                ans[121] = Color.FromArgb(63, 67, 119);
                ans[122] = Color.FromArgb(83, 83, 139);
                ans[123] = Color.FromArgb(99, 99, 155);
                ans[124] = Color.FromArgb(119, 119, 175);
                ans[125] = Color.FromArgb(139, 139, 191);
                ans[126] = Color.FromArgb(159, 159, 207);
                ans[127] = Color.FromArgb(183, 183, 223);
                ans[128] = Color.FromArgb(211, 211, 239);
                ans[129] = Color.FromArgb(239, 239, 255);
                ans[130] = Color.FromArgb(0, 27, 111);
                ans[131] = Color.FromArgb(0, 39, 151);
                ans[132] = Color.FromArgb(7, 51, 167);
                ans[133] = Color.FromArgb(15, 67, 187);
                ans[134] = Color.FromArgb(27, 83, 203);
                ans[135] = Color.FromArgb(43, 103, 223);
                ans[136] = Color.FromArgb(67, 135, 227);
                ans[137] = Color.FromArgb(91, 163, 231);
                ans[138] = Color.FromArgb(119, 187, 239);
                ans[139] = Color.FromArgb(143, 211, 243);
                ans[140] = Color.FromArgb(175, 231, 251);
                ans[141] = Color.FromArgb(215, 247, 255);
                ans[142] = Color.FromArgb(11, 43, 15);
                ans[143] = Color.FromArgb(15, 55, 23);
                ans[144] = Color.FromArgb(23, 71, 31);
                ans[145] = Color.FromArgb(35, 83, 43);
                ans[146] = Color.FromArgb(47, 99, 59);
                ans[147] = Color.FromArgb(59, 115, 75);
                ans[148] = Color.FromArgb(79, 135, 95);
                ans[149] = Color.FromArgb(99, 155, 119);
                ans[150] = Color.FromArgb(123, 175, 139);
                ans[151] = Color.FromArgb(147, 199, 167);
                ans[152] = Color.FromArgb(175, 219, 195);
                ans[153] = Color.FromArgb(207, 243, 223);
                ans[154] = Color.FromArgb(63, 0, 95);
                ans[155] = Color.FromArgb(75, 7, 115);
                ans[156] = Color.FromArgb(83, 15, 127);
                ans[157] = Color.FromArgb(95, 31, 143);
                ans[158] = Color.FromArgb(107, 43, 155);
                ans[159] = Color.FromArgb(123, 63, 171);
                ans[160] = Color.FromArgb(135, 83, 187);
                ans[161] = Color.FromArgb(155, 103, 199);
                ans[162] = Color.FromArgb(171, 127, 215);
                ans[163] = Color.FromArgb(191, 155, 231);
                ans[164] = Color.FromArgb(215, 195, 243);
                ans[165] = Color.FromArgb(243, 235, 255);
                // Group 166 to 177 matches Palette: red alone rises until index 173, then green
                // and blue rise.
                ans[166] = Color.FromArgb(63, 0, 0);
                ans[167] = Color.FromArgb(87, 0, 0);
                ans[168] = Color.FromArgb(115, 0, 0);
                ans[169] = Color.FromArgb(143, 0, 0);
                ans[170] = Color.FromArgb(171, 0, 0);
                ans[171] = Color.FromArgb(199, 0, 0);
                ans[172] = Color.FromArgb(227, 7, 0);
                ans[173] = Color.FromArgb(255, 7, 0);
                ans[174] = Color.FromArgb(255, 79, 67);
                ans[175] = Color.FromArgb(255, 123, 115);
                ans[176] = Color.FromArgb(255, 171, 163);
                ans[177] = Color.FromArgb(255, 219, 215);
                ans[178] = Color.FromArgb(79, 39, 0);
                ans[179] = Color.FromArgb(111, 51, 0);
                ans[180] = Color.FromArgb(147, 63, 0);
                ans[181] = Color.FromArgb(183, 71, 0);
                ans[182] = Color.FromArgb(219, 79, 0);
                ans[183] = Color.FromArgb(255, 83, 0);
                ans[184] = Color.FromArgb(255, 111, 23);
                ans[185] = Color.FromArgb(255, 139, 51);
                ans[186] = Color.FromArgb(255, 163, 79);
                ans[187] = Color.FromArgb(255, 183, 107);
                ans[188] = Color.FromArgb(255, 203, 135);
                ans[189] = Color.FromArgb(255, 219, 163);
                // Index 194 holds the same color as the water entries 230 to 232;
                // GetWaterIndexInComplete starts searching at 230, so this earlier duplicate is
                // never returned.
                ans[190] = Color.FromArgb(0, 51, 47);
                ans[191] = Color.FromArgb(0, 63, 55);
                ans[192] = Color.FromArgb(0, 75, 67);
                ans[193] = Color.FromArgb(0, 87, 79);
                ans[194] = Color.FromArgb(7, 107, 99);
                ans[195] = Color.FromArgb(23, 127, 119);
                ans[196] = Color.FromArgb(43, 147, 143);
                ans[197] = Color.FromArgb(71, 167, 163);
                ans[198] = Color.FromArgb(99, 187, 187);
                ans[199] = Color.FromArgb(131, 207, 207);
                ans[200] = Color.FromArgb(171, 231, 231);
                ans[201] = Color.FromArgb(207, 255, 255);
                ans[202] = Color.FromArgb(63, 0, 27);
                ans[203] = Color.FromArgb(91, 0, 39);
                ans[204] = Color.FromArgb(119, 0, 59);
                ans[205] = Color.FromArgb(147, 7, 75);
                ans[206] = Color.FromArgb(179, 11, 99);
                ans[207] = Color.FromArgb(199, 31, 119);
                ans[208] = Color.FromArgb(219, 59, 143);
                ans[209] = Color.FromArgb(239, 91, 171);
                ans[210] = Color.FromArgb(243, 119, 187);
                ans[211] = Color.FromArgb(247, 151, 203);
                ans[212] = Color.FromArgb(251, 183, 223);
                ans[213] = Color.FromArgb(255, 215, 239);
                ans[214] = Color.FromArgb(39, 19, 0);
                ans[215] = Color.FromArgb(55, 31, 7);
                ans[216] = Color.FromArgb(71, 47, 15);
                ans[217] = Color.FromArgb(91, 63, 31);
                ans[218] = Color.FromArgb(107, 83, 51);
                ans[219] = Color.FromArgb(123, 103, 75);
                ans[220] = Color.FromArgb(143, 127, 107);
                ans[221] = Color.FromArgb(163, 147, 127);
                ans[222] = Color.FromArgb(187, 171, 147);
                ans[223] = Color.FromArgb(207, 195, 171);
                ans[224] = Color.FromArgb(231, 219, 195);
                ans[225] = Color.FromArgb(255, 243, 223);
                // Indices 226 to 229 match Palette and sit directly below the water range that
                // starts at 230.
                ans[226] = Color.FromArgb(255, 0, 255);
                ans[227] = Color.FromArgb(255, 183, 0);
                ans[228] = Color.FromArgb(255, 219, 0);
                ans[229] = Color.FromArgb(255, 255, 0);

                // The actual water colors
                ans[230] = Color.FromArgb(7, 107, 99);
                // Entries 230 to 239 must equal WaterPalette entries 0 to 9 in the same order, so
                // that WaterPalette[i] equals PaletteWithWater[230 + i]. Entries 230, 231 and 232
                // share one color, so a search by color finds 230 for any of the three.
                ans[231] = Color.FromArgb(7, 107, 99);
                ans[232] = Color.FromArgb(7, 107, 99);
                ans[233] = Color.FromArgb(27, 131, 123);
                ans[234] = Color.FromArgb(39, 143, 135);
                ans[235] = Color.FromArgb(55, 155, 151);
                // Indices 235, 236 and 237 also share one color; a color search finds 235 for all
                // three, so 236 and 237 are never returned by color.
                ans[236] = Color.FromArgb(55, 155, 151);
                ans[237] = Color.FromArgb(55, 155, 151);
                // The last two water entries take the largest steps, with green rising from 155 to
                // 203 and then to 227, so index 239 is the lightest water color.
                ans[238] = Color.FromArgb(115, 203, 203);
                ans[239] = Color.FromArgb(155, 227, 227); 

                // Indices 240 to 242 are left unassigned, as in Palette, and read as Color.Empty.
                ans[243] = Color.FromArgb(0, 0, 99);
                ans[244] = Color.FromArgb(27, 43, 139);
                ans[245] = Color.FromArgb(39, 59, 151);
                ans[246] = Color.FromArgb(0, 0, 0);
                ans[247] = Color.FromArgb(0, 0, 0);
                ans[248] = Color.FromArgb(0, 0, 0);
                ans[249] = Color.FromArgb(0, 0, 0);
                ans[250] = Color.FromArgb(0, 0, 0);
                ans[251] = Color.FromArgb(0, 0, 0);
                ans[252] = Color.FromArgb(0, 0, 0);
                ans[253] = Color.FromArgb(0, 0, 0);
                ans[254] = Color.FromArgb(0, 0, 0);
                ans[255] = Color.FromArgb(0, 0, 0);
                // Returns a new array per read, so changes a caller makes to it never show up in a
                // later read.
                return ans;
            }
        }

        /// <summary>
        /// The 10 water colors, found from index 230 upward in PaletteWithWater. 0 is the deepest color, 9 the brightest.
        /// </summary>
        public static Color[] WaterPalette
        {
            // Builds a 256-slot array although only slots 0 to 9 are filled; slots 10 to 255 hold
            // Color.Empty. Any byte value can therefore index the result without an out-of-range
            // exception.
            get
            {
                Color[] ans = new Color[256];
                // Each of these ten colors equals the entry at 230 plus the same index in
                // PaletteWithWater; GetWaterIndexInComplete depends on that equality to find a
                // match.
                ans[0] = Color.FromArgb(7, 107, 99);
                ans[1] = Color.FromArgb(7, 107, 99);
                ans[2] = Color.FromArgb(7, 107, 99);
                ans[3] = Color.FromArgb(27, 131, 123);
                ans[4] = Color.FromArgb(39, 143, 135);
                ans[5] = Color.FromArgb(55, 155, 151);
                ans[6] = Color.FromArgb(55, 155, 151);
                ans[7] = Color.FromArgb(55, 155, 151);
                // Entry 8 equals PaletteWithWater[238], the second-lightest water color.
                ans[8] = Color.FromArgb(115, 203, 203);
                ans[9] = Color.FromArgb(155, 227, 227);
                // Returns the fresh array; nothing is kept between reads.
                return ans;
            }
        }

        /// <summary>
        /// Returns the PaletteWithWater index, between 230 and 239, whose color equals
        /// WaterPalette[waterPaletteIndex]. For index 4 the color is (39, 143, 135); entries 230 to
        /// 233 differ, 234 matches, so the result is 234. Shared colors return their first slot:
        /// indices 0, 1 and 2 all give 230, and 5, 6 and 7 all give 235.
        /// </summary>
        public static byte GetWaterIndexInComplete(byte waterPaletteIndex)
        {
            // Find a color index in the complete Palette that matches a water palette entry.
            int lo = 230;
            // Reads WaterPalette once; the byte argument can never exceed 255, so the 256-slot
            // array always has the slot. For indices 10 to 255 the color is Color.Empty, which
            // equals no filled water entry.
            Color waterColor = WaterPalette[waterPaletteIndex];
            // Stops at the first equal color or when lo reaches 239, and entry 239 itself is never
            // compared. Index 9 therefore returns 239 through the bound rather than through a
            // match, and a color that matches nothing, such as Color.Empty from index 12, also
            // returns 239 after comparing 230 to 238.
            while (lo < 230 + 9 && waterColor != PaletteClass.PaletteWithWater[lo])
                lo++;
            // lo only goes from 230 to 239, so the cast to byte keeps the value unchanged.
            return (byte)lo;
        }
    }
}
