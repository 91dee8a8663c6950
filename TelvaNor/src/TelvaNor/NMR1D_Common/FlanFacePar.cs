using System.Collections.Generic;

namespace TelvaNor.NMR1D_Common
{
    /// <summary>
    /// Settings for one processing run, kept as public fields with default values. Nothing here
    /// checks the values, so callers may set them in any combination, including a top depth below
    /// the bottom depth.
    /// </summary>
    public class FlanFacePar
    {
        /// <summary>
        /// The four depth fields are floats in pairs: TopDepProc with BotDepProc, and TopDepWell
        /// with BotDepWell.
        /// </summary>
        public float TopDepProc;		// В±РµСЂС…РЅРёР№ РіР»СѓР±РёРЅР° РѕР±СЂР°Р±РѕС‚РєРё (РјРµС‚СЂС‹)
        public float BotDepProc;		// Р Р°Р±РѕС‡Р°СЏ РЅРёР¶РЅСЏСЏ РіР»СѓР±РёРЅР° РѕР±СЂР°Р±РѕС‚РєРё (Рј, РјРѕР¶РµС‚ Р±С‹С‚СЊ РјРµРЅСЊС€Рµ С‡РµРј РІ Ini)
        public float TopDepWell;		// Р“Р»СѓР±РёРЅР° РѕС‚ СѓСЃС‚СЊСЏ РґРѕ РІРµСЂС…Р° РЅР°С‡Р°Р»Р° РѕР±СЂР°Р±РѕС‚РєРё (Рј)
        public float BotDepWell;		// Р“Р»СѓР±РёРЅР° РѕС‚ СѓСЃС‚СЊСЏ РґРѕ РёРЅС‚РµСЂРІР°Р»Р° РЅРёР¶РЅРµР№ РіР»СѓР±РёРЅС‹
        public float RlevWell;		// Р”Р»СЏ РїРµСЂРµРІРѕРґР° РјРµР¶РґСѓ РєСЂРѕРІР»РµР№ РёР»Рё СѓСЃС‚СЊРµРј РєРѕР»РѕРЅРЅС‹
        /// <summary>
        /// These integer settings work as mode switches. The constructor sets ICCUT, ICDTW, ICDTE
        /// and ICVIS to 1 and IdFluid to 0.
        /// </summary>
        public int ICCUT;			// РІРєР»СЋС‡РµРЅРёРµ РїСЃРµРІРґРѕРЅР°РІРёРіР°С‚РѕСЂР°
        public int ICDTW;			// РЅР°С‡Р°Р»Рѕ СЂР°СЃСЃС‡РµС‚РѕРІ РІ (1) РёР»Рё (0) РјРµС‚СЂР°С… РІРґРѕР»СЊ СЃРєРІР°Р¶РёРЅС‹
        public int ICDTE;			// РєРѕРЅРµС† СЂР°СЃСЃС‡РµС‚РѕРІ РІ (1) РёР»Рё (0) РјРµС‚СЂР°С… РІРґРѕР»СЊ СЃРєРІР°Р¶РёРЅС‹
        public int ICVIS;			// 1 - РІ (0) РІ (1) , 2 - РІ((С‚)) РёР»Рё 0-РЅРµС‚ СЂР°СЃС‡РµС‚Р°,3-3ComponentModel
        public int IdFluid;			// РјРѕР¶РµС‚ Р±С‹С‚СЊ РЅРµС‚ (0), РЅРµС„С‚СЊ (1) Рё РІРѕРґР° (2) СЃ РїСЂРѕРіРЅРѕР·РЅРѕР№ РїР»РѕС‚.(HIOil,HIWater)
        public float HIWater;		// РџСЂРѕРіРЅРѕР·РЅР°СЏ РїР»РѕС‚РЅРѕСЃС‚СЊ РІРѕРґС‹ РґР»СЏ СЂР°СЃС‡РµС‚Р° РЅРµС„С‚РµРіР°Р·РѕРЅР°СЃС‹С‰РµРЅРЅРѕСЃС‚Рё
        public float HIOil;			// РџР»РѕС‚РЅРѕСЃС‚СЊ РЅРµС„С‚Рё
        public float HIGas;			// РџР»РѕС‚РЅРѕСЃС‚СЊ РіР°Р·Р°
        public float T2CC;			// РџРѕСЂРѕРіРѕРІРѕРµ Р·РЅР°С‡РµРЅРёРµ Т2 РІ РјСЃС… - РіСЂР°РЅРёС†Р° РєР°РїРёР»Р»РѕСЂРЅРѕ-СЃРІРѕР±РѕРґРЅРѕР№ РІРѕРґС‹
        public float VisA;			// РїР°СЂР°РјРµС‚СЂ a СѓСЂР°РІРЅРµРЅРёСЏ СЃС‚СЂСѓРєС‚СѓСЂРЅРѕ-РіСЂР°РґРёРµРЅС‚РЅРѕР№ РјРѕРґРµР»Рё (ICVIS >0)
        public float VisB;			// РїР°СЂР°РјРµС‚СЂ b
        public float PMEMn;			// РџРѕСЂРёСЃС‚РѕСЃС‚СЊ РЅРµС„С‚г (РґРёС„С„СѓР·РёРѕРЅРЅС‹Р№ СЂР°СЃС‡РµС‚)
        public float PMDIFMn;			// РџРѕСЂРёСЃС‚РѕСЃС‚СЊ РјР°С‚СЂРёС†С‹ (РґРёС„С„СѓР·РёРѕРЅРЅС‹Р№)
        public int LevSmooth;		// СѓСЂРѕРІРµРЅСЊ СЃРіР»Р°Р¶РёРІР°РЅРёСЏ (Т2LevSmooth)
        /// <summary>
        /// Every list below starts empty, so indexing one before values are added throws
        /// ArgumentOutOfRangeException. The fields are not readonly, so a caller can also replace a
        /// list or set it to null.
        /// </summary>
        public List<float> TopDepSeg;			//РЎРїРёСЃРѕРє РІРµСЂС…РЅРёС… РіР»СѓР±РёРЅ СЃРµРіРјРµРЅС‚РѕРІ РѕР±СЂР°Р±РѕС‚РєРё
        public List<float> BotDepSeg;			//РЎРїРёСЃРѕРє РЅРёР¶РЅРёС… РіР»СѓР±РёРЅ СЃРµРіРјРµРЅС‚РѕРІ РѕР±СЂР°Р±РѕС‚РєРё
        public List<float> T2HWL;				//Т2 СЃРІР°Р±РѕРґРЅРѕР№ РІРѕРґС‹ (РјСЃ)
        public List<float> T2HyMn;			//Т2HyM.In -Hd Zone  (Hd Р—РѕРЅР°В»)
        public List<float> T2HyMx;			//Т2HyM.Max -Hd Zone
        public List<float> T2XMn;				//Т2X.Mn - X Zone   (Х Р—РѕРЅР°В»)
        public List<float> T2XMx;				//Т2X.Mx - X Zone
        public List<float> T2YMn;				//Т2Y.Mn - Y Zone   (вЂQС‹ Р·РѕРЅЙ‘)
        public List<float> T2YMx;				//Т2Y.Mx - Y Zone
        public List<float> T1Water;			//Т1 РІРѕРґС‹ (СЃ)
        public List<float> T1Oil;				//Т1 РЅРµС„С‚Рё (СЃ)
        public List<float> T1Gas;				//Т1 РіР°Р·Р° (СЃ)
        public List<float> T2Water;			//Т2 РІРѕРґС‹ (РјСЃ)
        public List<float> T2Oil;				//Т2 РЅРµС„С‚Рё (РјСЃ)
        public List<float> T2Gas;				//Т2 РіР°Р·Р° (мс)
        public List<float> T2STeMn;			//Т2STe.Mn   Short TE (х)
        public List<float> T2STeMx;			//Т2STe.Mz -  Short TE
        public List<float> T2LTeMn;			//Т2LTe.Mn - Long TЕ (у)
        public List<float> T2LTeMx;			//Т2LTe.Mz - Long TE
        public List<float> T2IntW;			//Т2IntW - С‚РѕС‡РєР° СЂР°Р·РґРµР»Р° РІРѕРґС‹ РќР’Рћ Рё РЎР’ Р’РќР Рё Р’Р”Рђ.
        public List<float> VisWater;			//Viscosity water РІСЏР·РєРѕСЃС‚СЊ РІРѕРґС‹ (РјРџР° СЃ)
        public List<float> VisOil;			//Viscosity Oil РІСЏР·РєРѕСЃС‚СЊ РЅРµС„С‚Рё (РјРџР° СЃ)

        /// <summary>
        /// Each instance gets its own new lists, so adding values to one FlanFacePar never changes
        /// another.
        /// </summary>
        public FlanFacePar()
        {
            this.TopDepProc = 0;		// В±РµСЂС…РЅРёР№ РіР»СѓР±РёРЅР° РѕР±СЂР°Р±РѕС‚РєРё (РјРµС‚СЂС‹)
            // By default both depth ranges run from 0 to 10000, so an unchanged object covers that
            // whole interval.
            this.BotDepProc = 10000;		// Р Р°Р±РѕС‡Р°СЏ РЅРёР¶РЅСЏСЏ РіР»СѓР±РёРЅР° РѕР±СЂР°Р±РѕС‚РєРё (Рј, РјРѕР¶РµС‚ Р±С‹С‚СЊ РјРµРЅСЊС€Рµ С‡РµРј РІ Ini)
            this.TopDepWell = 0;	// Р“Р»СѓР±РёРЅР° РѕС‚ СѓСЃС‚СЊСЏ РґРѕ РІРµСЂС…Р° РЅР°С‡Р°Р»Р° РѕР±СЂР°Р±РѕС‚РєРё (Рј)
            this.BotDepWell = 10000;		// Р“Р»СѓР±РёРЅР° РѕС‚ СѓСЃС‚СЊСЏ РґРѕ РёРЅС‚РµСЂРІР°Р»Р° РЅРёР¶РЅРµР№ РіР»СѓР±РёРЅС‹
            // The f suffix is needed because a double literal does not convert to float
            // implicitly. Whole numbers such as 0 or 10000 convert without it.
            this.RlevWell = 0.1f;	// Р”Р»СЏ РїРµСЂРµРІРѕРґР° РјРµР¶РґСѓ РєСЂРѕРІР»РµР№ РёР»Рё СѓСЃС‚СЊРµРј РєРѕР»РѕРЅРЅС‹
            this.ICCUT = 1;		// РІРєР»СЋС‡РµРЅРёРµ РїСЃРµРІРґРѕРЅР°РІРёРіР°С‚РѕСЂР°
            this.ICDTW = 1;		// РЅР°С‡Р°Р»Рѕ СЂР°СЃСЃС‡РµС‚РѕРІ РІ (1) РёР»Рё (0) РјРµС‚СЂР°С… РІРґРѕР»СЊ СЃРєРІР°Р¶РёРЅС‹
            this.ICDTE = 1;		// РєРѕРЅРµС† СЂР°СЃСЃС‡РµС‚РѕРІ РІ (1) РёР»Рё (0) РјРµС‚СЂР°С… РІРґРѕР»СЊ СЃРєРІР°Р¶РёРЅС‹
            this.ICVIS = 1;		// 1 - РІ (0) РІ (1) , 2 - РІ((С‚)) РёР»Рё 0-РЅРµС‚ СЂР°СЃС‡РµС‚Р°,3-3ComponentModel
            this.IdFluid = 0;		// РјРѕР¶РµС‚ Р±С‹С‚СЊ РЅРµС‚ (0), РЅРµС„С‚СЊ (1) Рё РІРѕРґР° (2) СЃ РїСЂРѕРіРЅРѕР·РЅРѕР№ РїР»РѕС‚.(HIOil,HIWater)
            // The default hydrogen indices are 1 for water and oil and 0.4 for gas.
            this.HIWater = 1;		// РџСЂРѕРіРЅРѕР·РЅР°СЏ РїР»РѕС‚РЅРѕСЃС‚СЊ РІРѕРґС‹ РґР»СЏ СЂР°СЃС‡РµС‚Р° РЅРµС„С‚РµРіР°Р·РѕРЅР°СЃС‹С‰РµРЅРЅРѕСЃС‚Рё
            this.HIOil = 1;		// РџР»РѕС‚РЅРѕСЃС‚СЊ РЅРµС„С‚Рё
            this.HIGas = 0.4f;		// РџР»РѕС‚РЅРѕСЃС‚СЊ РіР°Р·Р°
            this.T2CC = 3;		// РџРѕСЂРѕРіРѕРІРѕРµ Р·РЅР°С‡РµРЅРёРµ Т2 РІ РјСЃС… - РіСЂР°РЅРёС†Р° РєР°РїРёР»Р»РѕСЂРЅРѕ-СЃРІРѕР±РѕРґРЅРѕР№ РІРѕРґС‹
            // The default viscosity coefficients are VisA = -1.65 and VisB = 4.82. Changing them
            // changes the results wherever these coefficients are used.
            this.VisA = -1.65f;		// РїР°СЂР°РјРµС‚СЂ a СѓСЂР°РІРЅРµРЅРёСЏ СЃС‚СЂСѓРєС‚СѓСЂРЅРѕ-РіСЂР°РґРёРµРЅС‚РЅРѕР№ РјРѕРґРµР»Рё (ICVIS >0)
            this.VisB = 4.82f;		// РїР°СЂР°РјРµС‚СЂ b
            this.PMEMn = 2;		// РџРѕСЂРёСЃС‚РѕСЃС‚СЊ РЅРµС„С‚,0 (РґРёС„С„СѓР·РёРѕРЅРЅС‹Р№ СЂР°СЃС‡РµС‚)
            this.PMDIFMn = 0.5f;		// РџРѕСЂРёСЃС‚РѕСЃС‚СЊ РјР°С‚СЂРёС†С‹ (РґРёС„С„СѓР·РёРѕРЅРЅС‹Р№)
            // The default smoothing level is 3. Because this is an int, a fractional level cannot
            // be stored.
            this.LevSmooth = 3;		// СѓСЂРѕРІРµРЅСЊ СЃРіР»Р°Р¶РёРІР°РЅРёСЏ (Т2LevSmooth)
            // The lists are created empty rather than pre-sized, so Count is 0 until the segments
            // are filled.
            this.TopDepSeg			//РЎРїРёСЃРѕРє РІРµСЂС…РЅРёС… РіР»СѓР±РёРЅ СЃРµРіРјРµРЅС‚РѕРІ
								= new List<float>();
            this.BotDepSeg			//РЎРїРёСЃРѕРє РЅРёР¶РЅРёС… РіР»СѓР±РёРЅ РіР»СѓР±РёРЅ СЃРµРіРјРµРЅС‚РѕРІ
								= new List<float>();
            this.T2HWL				//Т2 СЃРІР°Р±РѕРґРЅРѕР№ РІРѕРґС‹ (РјСЃ)
								= new List<float>();
            this.T2HyMn 			//T2HyM.In -Hd Zone  (Hd Р—РѕРЅР°В»)
								= new List<float>();
            this.T2HyMx 			//T2HyM.Max -Hd Zone
								= new List<float>();
            this.T2XMn				//T2X.Mn - X Zone   (Х Р—РѕРЅР°В»)
								= new List<float>();
            this.T2XMx				//T2X.Mx - X Zone
								= new List<float>();
            this.T2YMn				//T2Y.Mn - Y Zone   (вЂQС‹ Р·РѕРЅЙ‘)
								= new List<float>();
            this.T2YMx				//T2Y.Mx - Y Zone
								= new List<float>();
            this.T1Water			//Т1 РІРѕРґС‹ (СЃ)
								= new List<float>();
            this.T1Oil				//Т1 РЅРµС„С‚Рё (СЃ)
								= new List<float>();
            this.T1Gas				//Т1 РіР°Р·Р° (СЃ)
								= new List<float>();
            this.T2Water			//Т2 РІРѕРґС‹ (РјСЃ)
								= new List<float>();
            this.T2Oil				//Т2 РЅРµС„С‚Рё (РјСЃ)
								= new List<float>();
            this.T2Gas				//Т2 РіР°Р·Р° (мс)
								= new List<float>();
            this.T2STeMn			//Т2STe.Mn   Short TE (х)
								= new List<float>();
            this.T2STeMx			//Т2STe.Mz -  Short TE
								= new List<float>();
            this.T2LTeMn			//Т2LTe.Mn - Long TЕ (у)
								= new List<float>();
            this.T2LTeMx			//Т2LTe.Mz - Long TE					
								= new List<float>();
            this.T2IntW				//Т2IntW - С‚РѕС‡РєР° СЂР°Р·РґРµР»Р° РІРѕРґС‹ РќР’Рћ Рё РЎР’ Р’РќР Рё Р’Р”Рђ.
								= new List<float>();
            this.VisWater			//Viscosity water РІСЏР·РєРѕСЃС‚СЊ РІРѕРґС‹ (РјРџР° СЃ)
								= new List<float>();
            this.VisOil				//Viscosity Oil РІСЏР·РєРѕСЃС‚СЊ РЅРµС„С‚Рё (РјРџР° СЃ)
								= new List<float>();		
		}
	}
}
