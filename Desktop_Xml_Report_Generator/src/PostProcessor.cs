/*
 * Turns an HTML report string into readable text in two independent passes: PowerToSup rewrites
 * word^digits as superscript markup, and NameReplacement swaps each uppercase field code in keys
 * for the label at the same position in names. The two arrays are parallel lists read by index,
 * and keys is walked in array order, so earlier keys are replaced before later ones can see the
 * text. initializeRegex builds a separate dictionary of compiled, whitespace- or tag-bounded
 * patterns from the same keys; it has to run before regularExpressions is read, and
 * NameReplacement builds its own word-boundary patterns rather than reading that dictionary.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;


namespace Desktop_Xml_Report_Generator
{
	/// <summary>
	/// Holds only static members, so regularExpressions is one shared instance for every caller in
	/// the process.
	/// </summary>
	public static class PostProcessor
	{
		/// <summary>
		/// Maps each key string to its compiled bounded pattern; it stays null until
		/// initializeRegex runs, and each run swaps in a new dictionary.
		/// </summary>
		public static Dictionary<string, Regex> regularExpressions;
		/// <summary>
		/// Dictionary.Add throws ArgumentException if the same string appears twice in keys, so
		/// every key must be unique for this to finish. RegexOptions.Compiled makes construction
		/// slower in exchange for faster later matching, which pays off only when these patterns
		/// are reused.
		/// </summary>
		public static void initializeRegex()
		{
			// A fresh dictionary on each call means calling this again does not re-add existing
			// keys and throw.
			regularExpressions = new Dictionary<string, Regex>();
			foreach (var key in keys)
			{
				// Each key is inserted as a raw pattern, so characters such as ( ) and - keep
				// their regex meaning. The match needs a space, tab, &nbsp; or tag edge on both
				// sides. For example, >FX< matches but FXX does not.
				regularExpressions.Add(key, new Regex(@"([\p{Z}>\t\s]|&nbsp;)" + key + @"([\p{Z}<\t\s]|&nbsp;)", RegexOptions.Compiled));
			}

		}
        /// <summary>
        /// Converts caret exponents to HTML superscripts, for example "m^3" becomes
        /// "m&lt;sup&gt;3&lt;/sup&gt;" and "10^6" becomes "10&lt;sup&gt;6&lt;/sup&gt;".
        /// </summary>
        public static string PowerToSup(string htmlDoc)
        {
            // \w+ takes the whole run of letters, digits and underscores before the caret as the
            // base, and \d+ takes only digits after it, so "x^-1" or "x^n" are left as they are.
            var regex = new Regex(@"(\w+)\^(\d+)");
            // Regex.Replace rewrites every match in the document, not only the first, keeping the
            // base and wrapping just the exponent digits.
            return regex.Replace(htmlDoc, "$1<sup>$2</sup>");
        }
		/// <summary>
		/// Replaces each field code found in the document with its readable label and returns the
		/// new text; the caller's string is not modified, since strings are immutable.
		/// </summary>
		public static string NameReplacement(string htmlDoc)
		{
			// Walking keys in array order matters: STRESS-STRAIN_CURVES sits before STRESS, so it
			// becomes "Stress-strain curves" first; reversed, \bSTRESS\b would match inside it,
			// because the hyphen counts as a boundary, and leave "Stress-STRAIN_CURVES". The same
			// holds for PILE BENT before PILE.
			for (int i = 0; i < keys.Length; i++)
			{
				// A plain, case-sensitive substring test skips building a regex for codes absent
				// from the document; a hit here can still end in no replacement when the code
				// appears only inside a longer run of letters, digits or underscores.
				if (htmlDoc.Contains(keys[i]))
				{
					// \b is zero-width and treats letters, digits and underscores as word
					// characters, so PILE matches in ">PILE<" or "PILE BENT" but not in
					// "PILE_CAP", and both groups always capture empty strings. The key goes in
					// unescaped, so its characters act as regex syntax here too.
					var regex = new Regex(@"(\b)" + keys[i] + @"(\b)");
					// The braces in ${1} and ${2} keep the group number from running into a
					// label's first character, and matching is case-sensitive, so a mixed-case
					// label such as "Pile" written here is not matched again by the later PILE
					// key.
					htmlDoc = regex.Replace(htmlDoc, "${1}" + names[i] + "${2}");
				}
			}
			// When no key occurs, the text comes back unchanged.
			return htmlDoc;
		}
		/// <summary>
		/// Labels paired by position with keys: names[i] replaces keys[i], and NameReplacement
		/// reads names[i] for every i below keys.Length, so an entry added, removed or moved in one
		/// array must be matched at the same index in the other. The trailing numbers count
		/// positions from 1. Each label is inserted exactly as written, including leading or
		/// trailing spaces and, in the first two entries, HTML span markup.
		/// </summary>
		private static readonly string[] names =
		{
			"<span class=\"caption\">Unplugged</span>", //1;
			"<span class=\"caption\">Plugged</span>", //2
			@"Number of elements per cantilever", //3
			@"Pile out-of-balance forces", //4
			@"Structure internal forces", //5
			@"Pier member connectivity", //6
			@"Interaction diagram data", //7
			@"Number of elements per column", //8
			@"Structure displacements", //9
			@"Structure element i end", //10
			@"Structure element j end", //11
			@"Maximum pier cap internal forces", //12
			@"Pile element segments", //13
			@"Number of elements per span", //14
			@"Pile cap connectivity", //15
			@"Maximum column internal forces", //16
			@" Coefficient of lateral earth pressure", //17
			@"Soil reaction forces", //18
			@"Pile internal forces", //19
			@"Bridge spring forces", //20
			@"Stress-strain curves", //21
			@"Project description", //22
			@"Gross cross section properties", //23
			@"First column offset", //24
			@"Boundary conditions", //25
			@"Concentrated damper", //26
			@"Strength reduction factor", //27
			@"Pile tip stiffness", //28
			@"Load function type", //29
			@"Prestressing steel", //30
			@"Pile to cap fixity", //31
			@"Self weight factor", //32
			@"Pile displacements", //33
			@"Pile element i end", //34
			@"Pile element j end", //35
			@"Local 2 axis shift", //36
			@"Local 3 axis shift", //37
			@"Interaction points", //38
			@" Unplugged", //39
			@"Tip spring option", //40
			@"Torsional inertia", //41
			@"Cantilever length", //42
			@"Nodal coordinates", //43
			@"Concentrated mass", //44
			@"Dynamic load function ", //45
			@"Load case results", //46
			@"Pile cap stresses", //47
			@"Frequency results", //48
			@"Max tension force", //49
			@"Bearing reaction forces", //50
			@"Bearing capacity", //51
			@"Axial efficiency", //52
			@"User curve point", //53
			@"Pile coordinates", //54
			@"Cantilever taper", //55
			@"Spring stiffness", //56
			@"Load combination", //57
			@"Live load height", //58
			@" Unit end bearing", //59
			@" Plugged", //60
			@"Solution method", //61
			@"X grid spacings", //62
			@"Y grid spacings", //63
			@"Soil input data", //64
			@"Soil curve data", //65
			@"Bouyancy factor", //66
			@"Transverse area", //67
			@" Socket diameter", //68
			@"Project client", //69
			@"Maximum iterations", //70
			@"Time step increment", //71
			@"Load functions", //72
			@"Gravity factor", //73
			@"Pile pier mass", //74
			@"Superstructure", //75
			@"Material properties", //76
			@"Structure type", //77
			@"Column spacing", //78
			@"Pier cap slope", //79
			@"Load case data", //80
			@"Py multipliers ", //81
			@"Output summary", //82
			@"Cross-sections", //83
			@"Soil behavior", //84
			@"Dynamics information", //85
			@"Solution type", //86
			@"Pile cap mass", //87
			@"Pile geometry", //88
			@"Shear modulus", //89
			@"Missing piles", //90
			@"Pier geometry", //91
			@"Column height", //92
			@"Finite element shell element number", //93
			@"Spring values", //94
			@"Maximum pile head displacements", //95
			@"Span geometry", //96
			@"D/C Ratio", //97
			@"P multipliers", //98
			@"T-Theta curve", //99
			@"Project information", //100
			@"Project name", //101
			@"Project date", //102
			@"Control information", //103
			@"Substructure", //104
			@"Embedded h-pile orientation", //105
			@"Steel groups", //106
			@"Missing piles", //107
			@"Bearing pads", //108
			@"Column taper", //109
			@"Beam element", //110
			@"Load factors", //111
			@"Nodal damper", //112
			@"Extra member", //113
			@"Spring force", //114
			@"Moment 3 positive", //115
			@"Moment 2 negative", //116
			@"Moment 3 negative", //117
			@"Moment 2 positive", //118
			@"Begin height", //119
			@"Computed by", //120
			@"Alpha piles", //121
			@"Design code", //122
			@"Orientation", //123
			@"Shell thickness", //124
			@"Shear steel", //125
			@"Unit weight", //126
			@"Shell steel", //127
			@"Number of columns", //128
			@"Bearing pad", //129
			@"Coordinates", //130
			@"Load values", //131
			@"Frequencies", //132
			@"Mode shapes", //133
			@"Combination", //134
			@"Time steps", //135
			@"Alpha pier", //136
			@"Beta piles", //137
			@"Alpha soil", //138
			@"Model information", //139
			@"Dimensions", //140
			@"Section void width", //141
			@"Section void depth", //142
			@"Concrete elastic modulus", //143
			@"Mild steel", //144
			@"Pile group", //145
			@"Beam taper", //146
			@"Nodal load", //147
			@"Nodal mass", //148
			@"Item value ", //149
			@"End height", //150
			@"Piezometric elevation", //151
			@"Tolerance", //152
			@"Stiffness", //153
			@"Beta pier", //154
			@"Beta soil", //155
			@"Void type", //156
			@"Bar group", //157
			@"Layer diameter", //158
			@"Prestress", //159
			@"Elastic modulus", //160
			@"Thickness", //161
			@"Pile sets", //162
			@"Top water table elevation", //163
			@"Number of nodes", //164
			@"Nodal direction", //165
			@"Load case data", //166
			@"Time steps", //167
			@"Frequency", //168
			@"P-Y curve", //169
			@"T-Z curve", //170
			@"Q-Z curve", //171
			@" Pile bent", //172
			@"Analysis", //173
			@"Section void diameter", //174
			@"H-pile steel yield strength", //175
			@"Steel casing yield strength", //176
			@"Inertia 2", //177
			@"Inertia 3", //178
			@"Bar area", //179
			@"Concrete", //180
			@"Pile cap ", //181
			@"Elastic modulus", //182
			@"Poisson’s ratio", //183
			@"Top soil elevation", //184
			@"Bottom soil elevation", //185
			@"Soil set", //186
			@"Modeling", //187
			@"Material", //188
			@"Pier cap", //189
			@"Stresses", //190
			@"Pile max", //191
			@"Max item", //192
			@"Maximum soil reaction forces", //193
			@"Damping", //194
			@"Segment", //195
			@"Mild steel yield length", //196
			@"Mild steel elastic modulus", //197
			@"H-pile steel elastic modulus", //198
			@"Steel casing elastic modulus", //199
			@"Starting local “2” coordinate", //200
			@"Starting local “3” coordinate", //201
			@"X space", //202
			@"Y space", //203
			@"Lateral", //204
			@"Poisson’s ratio", //205
			@"Tau max", //206
			@"Surface", //207
			@"Torsion", //208
			@"Element", //209
			@"Diagram", //210
			@" Bearing", //211
			@"Embedded h-pile width", //212
			@"Embedded h-pile depth", //213
			@"Length", //214
			@"Stress", //215
			@"Strain", //216
			@"Force proportional soil damping factor", //217
			@"Bottom", //218
			@"Mass modulus at tip", //219
			@"Correct blow count", //220
			@"Finite element node i", //221
			@"Finite element node j", //222
			@"Finite element node k ", //223
			@"Torque", //224
			@"Column", //225
			@"Alpha1", //226
			@"Alpha2", //227
			@"Alpha3", //228
			@"Alpha4", //229
			@"Units", //230
			@"Piers", //231
			@"Width", //232
			@"Depth", //233
			@"Prestressing steel yield length", //234
			@"Point", //235
			@"Piles", //236
			@"Layer", //237
			@"Model", //238
			@"Gamma", //239
			@"Soil gap model", //240
			@"Axial", //241
			@"Slump", //242
			@"Modular ratio", //243
			@"Theta", //244
			@"Ultimate bearing force", //245
			@"Number of spt blow counts", //246
			@"Value", //247
			@"Shape", //248
			@"Beta1", //249
			@"Beta2", //250
			@"Beta3", //251
			@"Beta4", //252
			@" Range", //253
			@" Alpha", //254
			@" Nominal skin friction", //255
			@"Prestressing steel elastic modulus", //256
			@"Area", //257
			@"Bars", //258
			@"Pile", //259
			@"E100", //260
			@"Cavg", //261
			@"Soil shear wave velocity", //262
			@"Fully degraded soil factor", //263
			@"Elevation", //264
			@"Node", //265
			@"Time", //266
			@" Pier", //267
			@" Beta", //268
			@"Embedded h-pile web thickness", //269
			@"Embedded h-pile flange thickness", //270
			@"Concrete compressive strength", //271
			@"Top", //272
			@"Phi", //273
			@"E50", //274
			@"N50", //275
			@"Soil loading rate", //276
			@"Tip", //277
			@"Number of spt blow counts", //278
			@"Kxx", //279
			@"Kyy", //280
			@"Kzz", //281
			@"Mrx", //282
			@"Mry", //283
			@"Mrz", //284
			@"Crx", //285
			@"Cry", //286
			@"Crz", //287
			@"Fxx", //288
			@"Fyy", //289
			@"Fzz", //290
			@"Mxx", //291
			@"Myy", //292
			@"Mzz", //293
			@"Sxy", //294
			@"Mxy", //295
			@"Sxz", //296
			@"Syz", //297
			@"Web thickness", //298
			@"Flange thickness", //299
			@"Rk", //300
			@"Cu", //301
			@"Qu", //302
			@"Qt", //303
			@"Mass modulus", //304
			@"Xx", //305
			@"Yy", //306
			@"Zz", //307
			@"Kx", //308
			@"Ky", //309
			@"Kz", //310
			@"Fx", //311
			@"Fy", //312
			@"Fz", //313
			@"Mx", //314
			@"My", //315
			@"Mz", //316
			@"Rx", //317
			@"Ry", //318
			@"Rz", //319
			@"Cx", //320
			@"Cy", //321
			@"Cz", //322
			@"Dx", //323
			@"Dy", //324
			@"Dz", //325
			@"Sx", //326
			@"Sy", //327
			@" Nc", //328
			@" Nq",  //329
		};
		/// <summary>
		/// Field codes as they appear in the generated HTML, listed roughly from longest to
		/// shortest so that codes containing a hyphen or space are replaced before shorter codes
		/// that could match inside them. Each entry is used both as a literal substring by
		/// NameReplacement's Contains test and as raw regex syntax by both pattern builders, where
		/// the backslashes in the first two entries make the parentheses literal.
		/// </summary>
		private static readonly string[] keys =
		{
			@"<span class=""caption"">PLUGGED</span><span class=""units""><span class=""biggerText"">\(</span>Unplugged<span class=""biggerText"">\)</span></span>",
			@"<span class=""caption"">PLUGGED</span><span class=""units""><span class=""biggerText"">\(</span>Plugged<span class=""biggerText"">\)</span></span>",
			@"NUM_ELEMENTS_PER_CANTILEVER",
			@"PILE_OUT-OF-BALANCE_FORCES",
			@"STRUCTURE_INTERNAL_FORCES",
			@"PIER_MEMBER_CONNECTIVITY",
			@"INTERACTION_DIAGRAM_DATA",
			@"NUM_ELEMENTS_PER_COLUMN",
			@"STRUCTURE_DISPLACEMENTS",
			@"STRUCTURE_ELEMENT_I_END",
			@"STRUCTURE_ELEMENT_J_END",
			@"STRUCTURE_PIER_CAP_MAX",
			@"PILE_ELEMENT_SEGMENTS",
			@"NUM_ELEMENTS_PER_SPAN",
			@"PILE_CAP_CONNECTIVITY",
			@"STRUCTURE_COLUMNS_MAX",
			@"COEFF_LAT_EARTH_PRESS",
			@"SOIL_REACTION_FORCES",
			@"PILE_INTERNAL_FORCES",
			@"BRIDGE_SPRING_FORCES",
			@"STRESS-STRAIN_CURVES",
			@"PROJECT_DESCRIPTION",
			@"GROSS_SECTION_PROPS",
			@"FIRST_COLUMN_OFFSET",
			@"BOUNDARY_CONDITIONS",
			@"CONCENTRATED_DAMPER",
			@"PHI_FACTOR_CONCRETE",
			@"PILE_TIP_STIFFNESS",
			@"LOAD_FUNCTION_TYPE",
			@"PRESTRESSING_STEEL",
			@"PILE_TO_CAP_FIXITY",
			@"SELF_WEIGHT_FACTOR",
			@"PILE_DISPLACEMENTS",
			@"PILE_ELEMENT_I_END",
			@"PILE_ELEMENT_J_END",
			@"LOCAL_2_AXIS_SHIFT",
			@"LOCAL_3_AXIS_SHIFT",
			@"INTERACTION_POINTS",
			@"PLUGGED(Unplugged)",
			@"TIP_SPRING_OPTION",
			@"TORSIONAL_INERTIA",
			@"CANTILEVER_LENGTH",
			@"NODAL_COORDINATES",
			@"CONCENTRATED_MASS",
			@"DYN_LOAD_FUNCTION",
			@"LOAD_CASE_RESULTS",
			@"PILE_CAP_STRESSES",
			@"FREQUENCY_RESULTS",
			@"MAX_TENSION_FORCE",
			@"BEARING_REACTIONS",
			@"BEARING_CAPACITY",
			@"AXIAL_EFFICIENCY",
			@"USER_CURVE_POINT",
			@"PILE_COORDINATES",
			@"CANTILEVER_TAPER",
			@"SPRING_STIFFNESS",
			@"LOAD_COMBINATION",
			@"LIVE_LOAD_HEIGHT",
			@"UNIT_END_BEARING",
			@"PLUGGED(Plugged)",
			@"SOLUTION_METHOD",
			@"X_GRID_SPACINGS",
			@"Y_GRID_SPACINGS",
			@"SOIL_INPUT_DATA",
			@"SOIL_CURVE_DATA",
			@"BUOYANCY_FACTOR",
			@"TRANSVERSE_AREA",
			@"SOCKET_DIAMETER",
			@"PROJECT_CLIENT",
			@"MAX_ITERATIONS",
			@"TIME_STEP_INCR",
			@"LOAD_FUNCTIONS",
			@"GRAVITY_FACTOR",
			@"PILE_PIER_MASS",
			@"SUPERSTRUCTURE",
			@"MATERIAL_PROPS",
			@"STRUCTURE_TYPE",
			@"COLUMN_SPACING",
			@"PIER_CAP_SLOPE",
			@"LOAD_CASE_DATA",
			@"PY_MULTIPLIERS",
			@"OUTPUT_SUMMARY",
			@"CROSS-SECTIONS",
			@"SOIL_BEHAVIOR",
			@"DYNAMICS_INFO",
			@"SOLUTION_TYPE",
			@"PILE_CAP_MASS",
			@"PILE_GEOMETRY",
			@"SHEAR_MODULUS",
			@"MISSING_PILES",
			@"PIER_GEOMETRY",
			@"COLUMN_HEIGHT",
			@"SHELL_ELEMENT",
			@"SPRING_VALUES",
			@"PILE_HEAD_MAX",
			@"SPAN_GEOMETRY",
			@"FAILURE RATIO",
			@"P_MULTIPLIERS",
			@"T-THETA_CURVE",
			@"PROJECT_INFO",
			@"PROJECT_NAME",
			@"PROJECT_DATE",
			@"CONTROL_INFO",
			@"SUBSTRUCTURE",
			@"HORIENTATION",
			@"STEEL_GROUPS",
			@"MISSING_PILE",
			@"BEARING_PADS",
			@"COLUMN_TAPER",
			@"BEAM_ELEMENT",
			@"LOAD_FACTORS",
			@"NODAL_DAMPER",
			@"EXTRA_MEMBER",
			@"SPRING_FORCE",
			@"MOMENT_3_POS",
			@"MOMENT_2_NEG",
			@"MOMENT_3_NEG",
			@"MOMENT_2_POS",
			@"BEGIN_HEIGHT",
			@"COMPUTED_BY",
			@"ALPHA_PILES",
			@"DESIGN_CODE",
			@"ORIENTATION",
			@"SHELL_THICK",
			@"SHEAR_STEEL",
			@"UNIT_WEIGHT",
			@"SHELL_STEEL",
			@"NUM_COLUMNS",
			@"BEARING_PAD",
			@"COORDINATES",
			@"LOAD_VALUES",
			@"FREQUENCIES",
			@"MODE_SHAPES",
			@"COMBINATION",
			@"TIME_STEPS",
			@"ALPHA_PIER",
			@"BETA_PILES",
			@"ALPHA_SOIL",
			@"MODEL_INFO",
			@"DIMENSIONS",
			@"VOID_WIDTH",
			@"VOID_DEPTH",
			@"E_CONCRETE",
			@"MILD_STEEL",
			@"PILE_GROUP",
			@"BEAM_TAPER",
			@"NODAL_LOAD",
			@"NODAL_MASS",
			@"ITEM_VALUE",
			@"END_HEIGHT",
			@"ELEV_PIEZO",
			@"TOLERANCE",
			@"STIFFNESS",
			@"BETA_PIER",
			@"BETA_SOIL",
			@"VOID_TYPE",
			@"BAR_GROUP",
			@"LAYER_DIA",
			@"PRESTRESS",
			@"E_MODULUS",
			@"THICKNESS",
			@"PILE_SETS",
			@"TOP_PIEZO",
			@"NUM_NODES",
			@"NODAL_DIR",
			@"LOAD_CASE",
			@"TIME_STEP",
			@"FREQUENCY",
			@"P-Y_CURVE",
			@"T-Z_CURVE",
			@"Q-Z_CURVE",
			@"PILE BENT",
			@"ANALYSIS",
			@"VOID_DIA",
			@"FY_HPILE",
			@"FY_SHELL",
			@"INERTIA2",
			@"INERTIA3",
			@"BAR_AREA",
			@"CONCRETE",
			@"PILE_CAP",
			@"EMODULUS",
			@"POISSONS",
			@"TOP_ELEV",
			@"BOT_ELEV",
			@"SOIL_SET",
			@"MODELING",
			@"MATERIAL",
			@"PIER_CAP",
			@"STRESSES",
			@"PILE_MAX",
			@"MAX_ITEM",
			@"SOIL_MAX",
			@"DAMPING",
			@"SEGMENT",
			@"FY_MILD",
			@"E_STEEL",
			@"E_HPILE",
			@"E_SHELL",
			@"COORD_2",
			@"COORD_3",
			@"X_SPACE",
			@"Y_SPACE",
			@"LATERAL",
			@"POISSON",
			@"TAU_MAX",
			@"SURFACE",
			@"TORSION",
			@"ELEMENT",
			@"DIAGRAM",
			@"BEARING",
			@"HWIDTH",
			@"HDEPTH",
			@"LENGTH",
			@"STRESS",
			@"STRAIN",
			@"RSDAMP",
			@"BOTTOM",
			@"EM_TIP",
			@"N_CORR",
			@"NODE_I",
			@"NODE_J",
			@"NODE_K",
			@"TORQUE",
			@"COLUMN",
			@"ALPHA1",
			@"ALPHA2",
			@"ALPHA3",
			@"ALPHA4",
			@"UNITS",
			@"PIERS",
			@"WIDTH",
			@"DEPTH",
			@"FY_PS",
			@"POINT",
			@"PILES",
			@"LAYER",
			@"MODEL",
			@"GAMMA",
			@"NSMOD",
			@"AXIAL",
			@"SLUMP",
			@"EM_EI",
			@"THETA",
			@"Q_ULT",
			@"N_SPT",
			@"VALUE",
			@"SHAPE",
			@"BETA1",
			@"BETA2",
			@"BETA3",
			@"BETA4",
			@"RANGE",
			@"ALPHA",
			@"FSIDE",
			@"E_PS",
			@"AREA",
			@"BARS",
			@"PILE",
			@"E100",
			@"CAVG",
			@"SWVS",
			@"SFDF",
			@"ELEV",
			@"NODE",
			@"TIME",
			@"PIER",
			@"BETA",
			@"HTW",
			@"HTF",
			@"FPC",
			@"TOP",
			@"PHI",
			@"E50",
			@"N50",
			@"SLR",
			@"TIP",
			@"SPT",
			@"KXX",
			@"KYY",
			@"KZZ",
			@"MRX",
			@"MRY",
			@"MRZ",
			@"CRX",
			@"CRY",
			@"CRZ",
			@"FXX",
			@"FYY",
			@"FZZ",
			@"MXX",
			@"MYY",
			@"MZZ",
			@"SXY",
			@"MXY",
			@"SXZ",
			@"SYZ",
			@"TW",
			@"TF",
			@"RK",
			@"CU",
			@"QU",
			@"QT",
			@"EM",
			@"XX",
			@"YY",
			@"ZZ",
			@"KX",
			@"KY",
			@"KZ",
			@"FX",
			@"FY",
			@"FZ",
			@"MX",
			@"MY",
			@"MZ",
			@"RX",
			@"RY",
			@"RZ",
			@"CX",
			@"CY",
			@"CZ",
			@"DX",
			@"DY",
			@"DZ",
			@"SX",
			@"SY",
			@"NC",
			@"NQ",
		};
	}
}
