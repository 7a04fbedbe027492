/*
 * Encodes a string by replacing each decimal digit with a four-letter token from a fixed 10×10
 * table and appending one random lowercase letter, and reverses the digit substitution. The id
 * argument picks the table column both methods use, so decoding only recognises tokens produced
 * with the same id.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DataCode : MonoBehaviour {

	/// <summary>
	/// Row index is the digit and column index is the id, so id must be 0–9 or the lookup throws.
	/// </summary>
	static List<List<string>> Numcode = new List<List<string>>{
		new List<string>{"feda","kkhf","spoi","zzhh","gfop","cvvb","nmjj","rrtn","tawq","vcfg"},
		new List<string>{"naqw","bfgs","tvxz","emnj","wbcr","uyuv","qewa","xqfg","vedd","jghf"},
		new List<string>{"wcds","nbnh","zawq","ktye","evfd","aaxf","rytg","ghhj","tftr","msca"},
		new List<string>{"pvta","eshg","tvxn","swcd","fvhu","odsj","vvbh","zsdm","wrty","njkl"},
		new List<string>{"egha","zxcg","uehn","fmdy","yacd","djgu","ndsn","jkjh","cahr","kvfa"},
		new List<string>{"yfsb","whds","hbdg","ruef","cgds","gbbs","kdgh","njgy","fdga","enbm"},
		new List<string>{"czxh","vasn","pccv","utuo","qsag","sdvr","dhsk","fdzg","hgti","ozvj"},
		new List<string>{"vcft","msen","jkjd","hyfi","uvfa","wwrn","ifgh","desg","nhnt","zcgs"},
		new List<string>{"ufgb","jhfr","wjsy","ivju","osac","ezwg","mdab","xcef","qasq","bjkf"},
		new List<string>{"icbf","wska","vvge","tjhd","raqn","fmxv","ssbr","kahg","zddy","gbsg"}
    };
	static List<string> otherCode = new List<string>{"a","b","c","d","e","f","g","h","i","j","k","l","m","n","o","p","q","r","s","t","u","v","w","x","y","z"};

    /// <summary>
    /// Non-digit characters pass through unchanged; for example "a12" with id 0 becomes "a", then
    /// the row 1 and row 2 tokens of column 0, then the random letter. An empty input yields just
    /// that letter.
    /// </summary>
    public static string CodeStr (string str, int id) {//加码
        string strg = null;
        for (int t = 0; t < str.Length; t++) {
            if (str.Substring(t,1) == "0" || str.Substring(t,1) == "1" || str.Substring(t,1) == "2" || str.Substring(t,1) == "3" || str.Substring(t,1) == "4" || str.Substring(t,1) == "5" || str.Substring(t,1) == "6" || str.Substring(t,1) == "7" || str.Substring(t,1) == "8" || str.Substring(t,1) == "9") {
                strg = strg + Numcode[int.Parse(str.Substring(t,1))][id];
            } else {
                strg = strg + str.Substring(t,1);
            }
        }
        strg = strg + otherCode[TrueRandom.GetRandom(otherCode.Count)];
        return strg;
    }
    
    public static string ReCodeStr (string str, int id) {//解码
        string strg = null;
        str.Remove(str.Length - 1);
        // Scans four-character windows: a window matching a token in column id becomes that
        // token's row digit, and anything else copies a single character.
        for (int t = 0; t < str.Length-3; t = t + 4) {
            bool isok = false;
            for (int T = 0; T < Numcode.Count; T++) {
                if (str.Substring(t,4) == Numcode[T][id]) {
                    strg = strg + T.ToString();
                    isok = true;
                    break;
                }
            }
            if (isok == false) {
                strg = strg + str.Substring(t,1);
                // Together with the loop's +4 this advances by one, so an unmatched character
                // shifts the window by only one position.
                t = t - 3;
            }
        }
        // Returns null rather than an empty string when no window is scanned, for instance for
        // input shorter than four characters.
        return strg;
    }
}
