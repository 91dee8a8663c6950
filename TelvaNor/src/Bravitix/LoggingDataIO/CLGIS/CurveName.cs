/*
 * Holds a static table that turns curve mnemonics into English descriptions, built by the static
 * constructor before the first lookup.
 */
using System;

namespace Bravitix.LoggingDataIO.CLGIS
{
    class CurveName
    {
		internal static string[] CurveNames;
		internal static string[] CurveDescriptions;

		/// <summary>
		/// The search is linear and ends at the first exact match; a name with no match returns the
		/// description at index 0.
		/// </summary>
		public static string GetCurveDescription(string name)
		{
			int num = 0;
			for (int i = 0; i < CurveNames.Length; i++)
			{
				// The stored names are padded with spaces to 8 characters, so "SP" does not match
				// "SP      " and falls back to the first description.
				bool flag = CurveNames[i].Equals(name);
				if (flag)
				{
					num = i;
					break;
				}
			}
			return CurveDescriptions[num];
		}
		/// <summary>
		/// Both arrays are filled here and paired by index, so a new mnemonic and its description
		/// must go in at the same position in each array.
		/// </summary>
		static CurveName()
		{
			CurveName.CurveNames = new string[]
			{
				"ENDP    ",
				"TEND    ",
				"FX      ",
				"LLS     ",
				"LLD     ",
				"SP      ",
				"DEN     ",
				"PHI     ",
				"TR      ",
				"CAL     ",
				"CNL     ",
				"FILT    ",
				"DT      ",
				"PE      ",
				"AU      ",
				"ROHV    ",
				"U       ",
				"RXOS    ",
				"SXOS    ",
				"AT10    ",
				"AT12    ",
				"AT14    ",
				"AT16    ",
				"RWA     ",
				"IDCP    ",
				"IDLV    ",
				"FT      ",
				"DT51INRT",
				"DT51-1  ",
				"DT51-2  ",
				"DT51-3  ",
				"DT51-4  ",
				"DT51CTMN",
				"PW      ",
				"E0      ",
				"E1      ",
				"E2      ",
				"E3      ",
				"E4      ",
				"E5      "
			};
			CurveDescriptions = new string[]
			{
				"end of zonation",
				"T anomaly",
				"Gamma Ray (natural+positive)",
				"Laterolog shallow  resistivity (shoulder bed correction)",
				"Laterolog deep resistivity (shoulder bed correction)",
				"Spontaneous Potential",
				"Formation Density (Compensated)",
				"Porosity",
				"Temperature",
				"Washout",
				"Compensated Neutrin  Log and Porosity",
				"Spectral Gamma Ray Bound Water",
				"Compensated Sonic Travel Time",
				"The Photoelectric  Curve",
				"Photoelectric Cross Section Index",
				"Formation Resistivity Without Invasion",
				"Uranium Content",
				"Flushed zone resistivity",
				"Annulus zone resistivity",
				"Annulus zone resistivity",
				"Annulus zone resistivity",
				"Annulus zone resistivity",
				"Annulus zone resistivity",
				"Bound Water",
				"Echo interval",
				"Long echo interval",
				"Ultrasonic travel time",
				"Interval transit time (zonal)",
				"Interval transit time (10 wave)",
				"Interval transit time (12 wave)",
				"Interval transit time (14 wave)",
				"Interval transit time (16 wave)",
				"Monitor temperature",
				"Pulsed Neutron Lithology Curve",
				"Energy Spectrum Change Rate of Fast Neutron Source Position",
				"Near Detector Energy Spectrum Change Rate Near Source Position",
				"Far Detector Energy Spectrum Change Rate Near Source Position",
				"Near Detector Energy Spectrum Near Detector Energy Spectrum Far-Source Position",
				"Temperature",
				"Porosity"
			};
		}
	}
}
