/*
 * Each frame this component checks the shared MainLoad.isSaveData flag and, when it is raised,
 * writes the game state held in static MainLoad fields to one UTF-8 XML file under
 * Application.persistentDataPath. Any panel requests a save by setting the flag; this component
 * does the write. Some values are passed through DataCode.CodeStr with a per-field second
 * argument, and the rest are written as they are.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Security.Cryptography;

public class SaveData:MonoBehaviour{
	private string path;
	private string save_data;

	void Update () {
		// The flag is cleared before saving, so several requests raised before this check lead to
		// one write. A request raised later in the same frame is handled on the next frame.
		if(MainLoad.isSaveData){
			MainLoad.isSaveData = false;
			SaveAllData ();
		}
	}

	private void SaveAllData(){
		// The path is rebuilt on every save, so a change to MainLoad.saveName applies to the next
		// write.
		path = Application.persistentDataPath + "/" + MainLoad.saveName;
		save_data = "<?xml version=\"1.0\" encoding=\"utf-8\" ?><data>"; 
		// Perdata entries 0 to 5 are encoded with their own index as the second argument, entry 6
		// uses 9, and entries 7 to 14 are written raw. Perdata needs at least 15 entries, or the
		// indexing throws.
		save_data += "<a1 a=\"" + DataCode.CodeStr(MainLoad.Perdata[0],0) + "\" b=\"" + DataCode.CodeStr(MainLoad.Perdata[1],1) + "\" c=\"" + DataCode.CodeStr(MainLoad.Perdata[2],2) + "\" d=\"" + DataCode.CodeStr(MainLoad.Perdata[3],3) + "\" e=\"" + DataCode.CodeStr(MainLoad.Perdata[4],4) + "\" f=\"" + DataCode.CodeStr(MainLoad.Perdata[5],5) + "\" g=\"" + DataCode.CodeStr(MainLoad.Perdata[6],9) + "\" h=\"" + MainLoad.Perdata[7] + "\" i=\"" + MainLoad.Perdata[8] + "\" j=\"" + MainLoad.Perdata[9] + "\" k=\"" + MainLoad.Perdata[10] + "\" l=\"" + MainLoad.Perdata[11] + "\" m=\"" + MainLoad.Perdata[12] + "\" n=\"" + MainLoad.Perdata[13] + "\" o=\"" + MainLoad.Perdata[14] + "\"/>";
		// Writes one a2 element per skill row with only column 0 stored; an empty list writes no
		// a2 elements.
		for(int i=0;i<MainLoad.Skill_now.Count;i++){
			save_data += "<a2 a=\"" + DataCode.CodeStr(MainLoad.Skill_now[i][0],6) + "\"/>"; 
		}
		for(int i=0;i<MainLoad.Goods_now.Count;i++){
			// Columns 0 and 1 of each goods row are encoded with 7 and 8, and column 2 is written
			// raw.
			save_data += "<a3 a=\"" + DataCode.CodeStr(MainLoad.Goods_now[i][0],7) + "\" b=\"" + DataCode.CodeStr(MainLoad.Goods_now[i][1],8) + "\" c=\"" + MainLoad.Goods_now[i][2] + "\"/>"; 
		}
		for(int i=0;i<MainLoad.FestivalData_Now.Count;i++){
			save_data += "<a4 a=\"" + MainLoad.FestivalData_Now[i][0] + "\"/>"; 
		}
		for(int i=0;i<MainLoad.Achieve_now.Count;i++){
			save_data += "<a5 a=\"" + MainLoad.Achieve_now[i][0] + "\"/>"; 
		}
		for(int i=0;i<MainLoad.LinePKData_now.Count;i++){
			save_data += "<a6 a=\"" + MainLoad.LinePKData_now[i][0] + "\"/>"; 
		}
		for(int i=0;i<MainLoad.DayTask_now.Count;i++){
			save_data += "<a7 a=\"" + MainLoad.DayTask_now[i][0] + "\" b=\"" + MainLoad.DayTask_now[i][1] + "\" c=\"" + MainLoad.DayTask_now[i][2] + "\" d=\"" + MainLoad.DayTask_now[i][3] + "\" e=\"" + MainLoad.DayTask_now[i][4] + "\"/>"; 
		}
		save_data += "<a8 a=\"" + MainLoad.SetData[0] + "\" b=\"" + MainLoad.SetData[1] + "\" c=\"" + MainLoad.SetData[2] + "\"/>"; 
		// GoodsPriceInit_now must hold at least 30 entries. Each entry's position is tied to its
		// attribute name, so reordering them changes what is stored under each name.
		save_data += "<a9 aa=\"" + MainLoad.GoodsPriceInit_now[0] + "\" ab=\"" + MainLoad.GoodsPriceInit_now[1] + "\" ac=\"" + MainLoad.GoodsPriceInit_now[2] + "\" ad=\"" + MainLoad.GoodsPriceInit_now[3] + "\" ae=\"" + MainLoad.GoodsPriceInit_now[4] + "\" af=\"" + MainLoad.GoodsPriceInit_now[5] + "\" ag=\"" + MainLoad.GoodsPriceInit_now[6] + "\" ah=\"" + MainLoad.GoodsPriceInit_now[7] + "\" ai=\"" + MainLoad.GoodsPriceInit_now[8] + "\" aj=\"" + MainLoad.GoodsPriceInit_now[9] + "\" ak=\"" + MainLoad.GoodsPriceInit_now[10] + "\" al=\"" + MainLoad.GoodsPriceInit_now[11] + "\" am=\"" + MainLoad.GoodsPriceInit_now[12] + "\" an=\"" + MainLoad.GoodsPriceInit_now[13] + "\" ao=\"" + MainLoad.GoodsPriceInit_now[14] + "\" ap=\"" + MainLoad.GoodsPriceInit_now[15] + "\" aq=\"" + MainLoad.GoodsPriceInit_now[16] + "\" ar=\"" + MainLoad.GoodsPriceInit_now[17] + "\" as=\"" + MainLoad.GoodsPriceInit_now[18] + "\" at=\"" + MainLoad.GoodsPriceInit_now[19] + "\" au=\"" + MainLoad.GoodsPriceInit_now[20] + "\" av=\"" + MainLoad.GoodsPriceInit_now[21] + "\" aw=\"" + MainLoad.GoodsPriceInit_now[22] + "\" ax=\"" + MainLoad.GoodsPriceInit_now[23] + "\" ay=\"" + MainLoad.GoodsPriceInit_now[24] + "\" az=\"" + MainLoad.GoodsPriceInit_now[25] + "\" bc=\"" + MainLoad.GoodsPriceInit_now[26] + "\" bd=\"" + MainLoad.GoodsPriceInit_now[27] + "\" be=\"" + MainLoad.GoodsPriceInit_now[28] + "\" bf=\"" + MainLoad.GoodsPriceInit_now[29] + "\"/>"; 
		save_data += "</data>";
		// WriteAllText replaces the whole file. An I/O exception is not caught here, so it
		// propagates out of Update.
		File.WriteAllText (path,save_data,Encoding.UTF8);
     }
}
