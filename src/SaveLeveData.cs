/*
 * Builds one fixed level definition as a LitJson tree, saves it as text and leaves any loading to
 * other code. The fields supply the level name, the objective counters and the grid size that sets
 * the loop bounds, and all other values are written in as constants. SavelevelData_ToJson_Txt
 * fills the objective, score and spawn sections, then fills each board layer with one string per
 * grid row. It then rewrites the serialized text into nested arrays broken across lines and passes
 * it to FileManager. Init does nothing, so the fields keep their inspector or default values.
 */
using System;
using LitJson;
using LoadAssets;
using UnityEngine;

public class SaveLeveData: Singleton<SaveLeveData>
{

    /// <summary>
    /// Evaluated when the instance is created, so the file goes under the project's Assets folder
    /// at Resources/Data/level/ and is written next to fileName.
    /// </summary>
    public string path = Application.dataPath + "/Resources/Data/level/";

    public string fileName = "lv11111.txt";

	public int name = 1;
	
	public int levelTpye = 1;
	
	public int imove = 1;
	
	public int wolfHp = 1;
	
	public int wolfbout = 1;
	
	/// <summary>
	/// Together with visibleSize_height this sets how many cells each row string holds and how many
	/// rows each layer gets, so 9 and 9 give 81 cells per layer.
	/// </summary>
	public int visibleSize_width = 9;

	public int visibleSize_height = 9;
	
	public override void Init()
	{
	}
	


	
	public void SavelevelData_ToJson_Txt()
	{
		// A new JsonData has no type yet; indexing it by key turns it into an object, while
		// calling Add on the layer nodes further down turns those into arrays.
		JsonData jsonObj = new JsonData();
		jsonObj["name"] = name;
	
		
			jsonObj["Objective"] = new JsonData();
			jsonObj["Objective"]["levelTpye"] = levelTpye;
			jsonObj["Objective"]["imove"] = imove;
			jsonObj["Objective"]["wolfHp"] = wolfHp;
			jsonObj["Objective"]["wolfbout"] = wolfbout;
			
			
			jsonObj["Objective"]["wolftarget"] = new JsonData();
			jsonObj["Objective"]["wolftarget"]["CHO"] = 101; //变猴子
			jsonObj["Objective"]["wolftarget"]["ICE4"] = 202; //冰4
			jsonObj["Objective"]["wolftarget"]["ICE1"] = 303; //冰块
			jsonObj["Objective"]["wolftarget"]["D"] = 401; //火箭
			
			
			jsonObj["Objective"]["wolfskill"] = new JsonData();
			jsonObj["Objective"]["wolfskill"]["Z"] = 3;
			
			jsonObj["Objective"]["target"] = new JsonData();
			jsonObj["Objective"]["target"]["CHO"] = 12;
			jsonObj["Objective"]["target"]["A"] = 12;
			jsonObj["Objective"]["target"]["B"] = 12;
			jsonObj["Objective"]["target"]["C"] = 12;
			
			
			jsonObj["Objective"]["RemainMoveChangeSkill"] = new JsonData();
			jsonObj["Objective"]["RemainMoveChangeSkill"]["C_5_SKILL"] = 80;
			jsonObj["Objective"]["RemainMoveChangeSkill"]["V_SKILL"] = 120;
			jsonObj["Objective"]["RemainMoveChangeSkill"]["H_SKILL"] = 150;

			
			
		
			jsonObj["Objective"]["targetPeople"] = new JsonData();
			jsonObj["Objective"]["targetPeople"]["1"] = "owl";
			jsonObj["Objective"]["targetPeople"]["2"] = "sloth";
			jsonObj["Objective"]["targetPeople"]["3"] = "penguin";
			jsonObj["Objective"]["targetPeople"]["4"] = "penguin";


			// These three thresholds rise in order, 500 then 800 then 1000.
			jsonObj["levelMasteryScore1"] = 500;
			jsonObj["levelMasteryScore2"] = 800;
			jsonObj["levelMasteryScore3"] = 1000;

			jsonObj["gemSpawnChance"] = new JsonData();
		
		
			jsonObj["gemSpawnChance"]["A"] = 70;
			jsonObj["gemSpawnChance"]["B"] = 70;
			jsonObj["gemSpawnChance"]["C"] = 70;
			jsonObj["gemSpawnChance"]["D"] = 70;
			jsonObj["gemSpawnChance"]["E"] = 70;

			jsonObj["board"] = new JsonData();
			
			jsonObj["board"]["visibleSize"] = new JsonData();
			jsonObj["board"]["visibleSize"]["width"] = visibleSize_width;
			jsonObj["board"]["visibleSize"]["height"] = visibleSize_height;
			
			jsonObj["board"]["ice"] = new JsonData();
			// Each row is serialized on its own, so the layer holds strings such as
			// "[\"X#0#N#\",...]" and not nested arrays; the text rewrite below undoes this.
			for (int i = 0; i < visibleSize_height; i++)
			{
				var s = new String[visibleSize_width];
				for (int j = 0; j < visibleSize_width; j++)
				{
						s[j] = "X#0#N#";
						
				}
				jsonObj["board"]["ice"].Add(JsonMapper.ToJson(s));
			}
			
			jsonObj["board"]["transfer"] = new JsonData();
			for (int i = 0; i < visibleSize_height; i++)
			{
				var s = new String[visibleSize_width];
				for (int j = 0; j < visibleSize_width; j++)
				{
					s[j] = "N#0#";
						
				}
				jsonObj["board"]["transfer"].Add(JsonMapper.ToJson(s));
			}
			
			jsonObj["board"]["sub"] = new JsonData();
			for (int i = 0; i < visibleSize_height; i++)
			{
				var s = new String[visibleSize_width];
				for (int j = 0; j < visibleSize_width; j++)
				{
					s[j] = "X#@#0#@#";
						
				}
				jsonObj["board"]["sub"].Add(JsonMapper.ToJson(s));
			}
			
			jsonObj["board"]["barrier"] = new JsonData();
			for (int i = 0; i < visibleSize_height; i++)
			{
				var s = new String[visibleSize_width];
				for (int j = 0; j < visibleSize_width; j++)
				{
					s[j] = "N#0#";
				
				}
				jsonObj["board"]["barrier"].Add(JsonMapper.ToJson(s));
			}
			
			jsonObj["board"]["obj"] = new JsonData();
			for (int i = 0; i < visibleSize_height; i++)
			{
				var s = new String[visibleSize_width];
				for (int j = 0; j < visibleSize_width; j++)
				{
					s[j] = "@#@#0#@#";
				
						
				}
				jsonObj["board"]["obj"].Add(JsonMapper.ToJson(s));
			}
			
			jsonObj["board"]["top"] = new JsonData();
			for (int i = 0; i < visibleSize_height; i++)
			{
				var s = new String[visibleSize_width];
				for (int j = 0; j < visibleSize_width; j++)
				{
					s[j] = "@#0#0#";
						
				}
				jsonObj["board"]["top"].Add(JsonMapper.ToJson(s));
			}
			
			
			

		
		   
	

		// Both lines log at error level and show the tree before the text is reformatted.
		Debug.LogError("SavelevelData>" + jsonObj);
		Debug.LogError("SavelevelData>" + jsonObj.ToJson());
	

		string text = jsonObj.ToJson();
		// Dropping every backslash strips the escapes added when the row strings were nested, so a
		// row becomes "["X#0#N#",...]" with its outer quotes still in place.
		text = text.Replace("\\", string.Empty);
		
		
		// Removing the quote before "[" and after "]" turns each quoted row into a real array,
		// such as ["X#0#N#",...].
		text = text.Replace("\"[", "[");
		text = text.Replace("]\"", "]");
		
		// Line breaks follow every bracket, brace and comma, so a cell string holding one of these
		// characters would also be split; the cell strings used here hold none.
		text = text.Replace("[", "[\r\n");
		text = text.Replace("]", "]\r\n");
		text = text.Replace(",", ",\r\n");
		text = text.Replace("}", "}\r\n");
		text = text.Replace("{", "{\r\n");

		Singleton<FileManager>.Instance.SaveUserData(fileName,text,path,true);

	}
	
	



}
