/*
 * Builds and runs the candy grid of a match-three board. At level start it picks a key for every
 * playable cell, rejecting picks that would complete a line of three, and only then instantiates
 * the candies. During play it spawns refill candies that fall in from above, and it judges player
 * swaps, either merging two special skills or handing an ordinary match to `RemoveControlle`.
 * `CandyInit` fills `_CandyObjArray` while `b_CandyObjArray` is true, so `GetMapKey` reads that
 * staging array instead of live objects. `RuleChecker` is the swap entry point: it calls
 * `SkillSwitch`, `CheckCanRemvoe` and `SwapCandyPosition`, then starts `CandyProcess` to finish
 * the removal after the move animation.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;

/// <summary>
/// [SYSTEM 系統] 生成寶石 甘材確認
/// 
/// </summary>
public class CandySpawner : MonoBehaviour {

	public GameObject GuideParent;
	// 單例
	static public CandySpawner spawn = null;
	static public CandySpawner spawnShuffle;
	/// <summary>
	/// Live candy components indexed `[row, col]`, with null where a cell has no candy. It is
	/// allocated by `CandyInit` only after the staged layout passes the stalemate check.
	/// </summary>
	public CandyObj[,] CandyObjArray;
	/// <summary>
	/// Keys chosen for refill candies, indexed `[row, col]`. `GetDropTmpKey` reads them so a new
	/// drop does not complete a line of four with earlier drops.
	/// </summary>
	public string[,] CandyDropObjArray;

	// 輔助陣列
	public bool b_CandyObjArray = false;
	/// <summary>
	/// Staging keys used while `CandyInit` runs. A null entry means no candy will be built there:
	/// the cell is unplayable, not yet picked, or has creation type "G".
	/// </summary>
	public string[,] _CandyObjArray;
	// 輔助技能道具陣列
	public CreateSkillType[,] _CandySkillObjArray;
	// Object Parent
	public GameObject CandyParent;
	public GameObject CandyPrefab;
	/// <summary>
	/// Static result of the latest `RuleChecker` call; it becomes true once a swap is accepted as
	/// an ordinary match or a clear-ice match.
	/// </summary>
	static public bool isSwitch = false;
	/// <summary>
	/// Midpoint between two colour-skill candies, written by `SkillSwitch` when two `C_SKILL`
	/// candies are swapped together.
	/// </summary>
	public Vector3 CCpos;
	/// <summary>
	/// Holds the most recently instantiated candy `GameObject`; each spawn method overwrites it.
	/// </summary>
	private GameObject ObjTmp;
	// Single
	// 初期化
	public void Awake()
	{
		// Other code reaches this instance through `spawn`, and `GetMapKey` reads
		// `spawn.b_CandyObjArray`, so `Awake` must run before any grid building.
		spawn = this;
	}
	// Use this for initialization
	void Start () 
	{	
	}

	// 光圈效果
	public void GuideEnhanceSprite()
	{
		// Walks every visible cell whose guide entry parses to an integer above zero, and lifts
		// its candy, cell, barrier and skill-ball sprites to sorting order 1000 so they draw above
		// the rest of the board. `int.Parse` throws if a guide entry is not numeric.
		for ( int row = 0; row < LevelManager.Instance.GribVisibleSize.height; row++ ){
			for ( int col = 0; col < LevelManager.Instance.GribVisibleSize.width; col++ ){
				if ( int.Parse(Guide.action.GuideObj[row,col]) > 0 ){
					if ( CandyObjArray[row,col] != null ){
						CandyObjArray[row,col].render.GetComponent<SpriteRenderer>().sortingOrder = 1000;
					}
					if ( GribSpawner.spawn.CellObjArray[row,col] != null  ){
						GribSpawner.spawn.CellObjArray[row,col].render.GetComponent<SpriteRenderer>().sortingOrder = 1000;
					}
					if ( GribSpawner.spawn.BarrierArray[row,col] != null  ){
						GribSpawner.spawn.BarrierArray[row,col].GetComponent<SpriteRenderer>().sortingOrder = 1000;
					}
					// A skill ball is only looked up when the cell holds a candy; an empty cell
					// yields null and the skill-ball step is skipped.
					skill_ball skill_balls = CandyObjArray[row,col] != null ? CandyObjArray[row,col].skill_ballObj.GetComponent<skill_ball>() : null;
					if ( skill_balls != null ){
						skill_balls.ball.GetComponent<SpriteRenderer>().sortingOrder = 1000;
						skill_balls.di.GetComponent<SpriteRenderer>().sortingOrder = 1000;
					}
				}
			}
		}
	}

	// 光圈效果 恢復
	public void GuideRestoreSprite()
	{
		// Returns early when no guide data exists. Candies are put back to order 2, while cells,
		// barriers and skill balls go back to 0, so candies keep drawing over their cells.
		if ( Guide.action.GuideObj == null ) return;
		for ( int row = 0; row < LevelManager.Instance.GribVisibleSize.height; row++ ){
			for ( int col = 0; col < LevelManager.Instance.GribVisibleSize.width; col++ ){
				if ( int.Parse(Guide.action.GuideObj[row,col]) > 0 ){
					if ( CandyObjArray[row,col] != null  ){
						CandyObjArray[row,col].render.GetComponent<SpriteRenderer>().sortingOrder = 2;
					}

					if ( GribSpawner.spawn.CellObjArray[row,col] != null  ){
						GribSpawner.spawn.CellObjArray[row,col].render.GetComponent<SpriteRenderer>().sortingOrder = 0;
					}
					if ( GribSpawner.spawn.BarrierArray[row,col] != null  ){
						GribSpawner.spawn.BarrierArray[row,col].GetComponent<SpriteRenderer>().sortingOrder = 0;
					}
					skill_ball skill_balls = CandyObjArray[row,col] != null ? CandyObjArray[row,col].skill_ballObj.GetComponent<skill_ball>() : null;
					if ( skill_balls != null ){
						skill_balls.ball.GetComponent<SpriteRenderer>().sortingOrder = 0;
						skill_balls.di.GetComponent<SpriteRenderer>().sortingOrder = 0;
					}
				}
			}
		}
	}

	// 生成 寶石
	public bool CandyInit()
	{
		// While this flag is true, `GetMapKey` compares random picks against the staging array
		// instead of `CandyObjArray`, which is not rebuilt yet.
		b_CandyObjArray = true;
		string tmp = string.Empty;
		// The staging arrays are rebuilt on every call. `_CandySkillObjArray` cells that never
		// receive a skill keep the enum's default value.
		_CandyObjArray = new string[LevelManager.Instance.GribVisibleSize.height,LevelManager.Instance.GribVisibleSize.width];
		_CandySkillObjArray = new CreateSkillType[LevelManager.Instance.GribVisibleSize.height,LevelManager.Instance.GribVisibleSize.width];
		for ( int row = 0; row < LevelManager.Instance.GribVisibleSize.height; row++ ){
			for ( int col = 0; col < LevelManager.Instance.GribVisibleSize.width; col++ ){
				// Only cells that have a grid cell whose key is not "K" get a candy; Unity's
				// object-to-bool conversion treats a missing cell as false.
				if ( GribSpawner.spawn.CellObjArray[row,col]  && GribSpawner.spawn.CellObjArray[row,col].cell.Key != "K" ){
					// 寶石 在Spawn方法呼叫時會更新一次CandyObjArray 
					// 如使用 _CandyObjArray 則可存取 CandyInstantiate 新增的物件
					// 也方便做檢查 令寶石不會連線
					tmp = CandyInstantiate(row,col);
					
				}
				// `tmp` keeps its last value across cells, so after one pick returns "CreateError"
				// the method returns true, meaning failure. On that path the staging flag stays
				// true.
				if ( "CreateError" == tmp ) return true;
			}
		}

		//　檢測　死圖
		Dictionary<Vector2,OrientationType> idic = RemoveControlle.Controlle.CheckStalemate(false,false,false);
        if (idic == null || idic.Count == 1) { return true; }
        
		// The flag is cleared before instantiating so that later `GetMapKey` calls read live
		// candies.
		b_CandyObjArray = false;
		// 取陣列數 進行 初始化 成 要求大小，
		// 不足的 補足 空的 配置空間 因應 初始化生成
		CandyObjArray = new CandyObj[LevelManager.Instance.GribVisibleSize.height,LevelManager.Instance.GribVisibleSize.width];
		for(int row = 0 ; row < LevelManager.Instance.GribVisibleSize.height ; row++)
			for(int col = 0 ; col < LevelManager.Instance.GribVisibleSize.width ; col++)
				if( _CandyObjArray[row,col] != null )
				{
					// The staged skill type is passed on as an int; cells without a staged skill
					// pass the enum's default value.
					int iCreateSkillType = -1;
					// 技能物件 因創造類型表 要拋出
					iCreateSkillType = (int)_CandySkillObjArray[row,col];
					// 存入最終寶石編號 
					string index = LevelManager.GetObjPicByID(LevelManager.Instance.obj[row,col]);
					// 實際 Instantiate
					CandyInstantiate(row,col,_CandyObjArray[row,col],iCreateSkillType,index) ;
				}
        // Returning false means the board was built; true on the earlier paths means it was not.
        return false;
	}
	//檢查　寶石是否　能穿透
	public bool isNullGrid(int row,int col)
	{
		// Returns true when row or col is at or beyond the visible size, or when no cell object
		// exists there; it returns false only for an existing cell.
		if ( row >= LevelManager.Instance.GribVisibleSize.height )return true;
		if ( col >= LevelManager.Instance.GribVisibleSize.width )return true;

		if ( GribSpawner.spawn.CellObjArray[row,col] != null ) return false;
		
		return true;
	}
	// Candy 生成
	public string CandyInstantiate(int row,int col,string skey = "",int iCreateSkillType = -1,string index = "0")
	{
		// 設定正確之指定　Key
		if ( skey != string.Empty ) {
			// With a non-empty key, this is the build step: it instantiates the prefab under
			// `CandyParent` (`worldPositionStays` false keeps the prefab's local transform),
			// records the candy in `CandyObjArray` and initialises it. It returns an empty string.
			// With an empty key the method only stages a key and creates nothing.
			GameObject gObj = (GameObject)Instantiate(CandyPrefab);
			gObj.transform.SetParent(CandyParent.transform,false);
			ObjTmp = gObj.gameObject;
			CandyObj obj = ObjTmp.GetComponent<CandyObj>();
			CandyObjArray[row,col] = obj;
			obj.InitCandyObj(row,col,skey,iCreateSkillType,index);
			return string.Empty;
		}
		
		// 未設定就直接亂數
		string Key = LevelManager.GetObjKeyByID(LevelManager.Instance.obj[row,col]);
		string tmpKey = string.Empty;
		if ( Key == "@" ){
			// 創造物件類型
			string Ckey = LevelManager.GetObjCreateCandy(LevelManager.Instance.obj[row,col]);
			// A creation key of "@" means a random pick that obeys the no-three-in-line rule;
			// otherwise the creation key itself becomes the candy.
			if ( Ckey == "@" ){
				// 亂數
				tmpKey = RandomCandy(row,col);
				// Passes "CreateError" up so that `CandyInit` can abort the whole board.
				if( "CreateError" == tmpKey && "CreateError".Length == tmpKey.Length ) return tmpKey;
			} else{
				// 創造類型之道具
				tmpKey = Ckey;
			}
		}else{
			// 特殊類
			tmpKey = Key;
			// 創建技能類型
			string SKey = LevelManager.GetObjCreateSkillByID(LevelManager.Instance.obj[row,col]);
			// For fixed keys, a skill ID other than "@" is parsed as an int and stored as a
			// `CreateSkillType` for the build step; a non-numeric ID makes `int.Parse` throw.
			if ( SKey != "@" )
				_CandySkillObjArray[row,col] = LevelManager.GetCreateSkillTypeForID(int.Parse(SKey));
			
		}
		
		// 創造類型 如為 空冰 就不產生 物件
		string charKey = LevelManager.GetObjCreateCandy(LevelManager.Instance.obj[row,col]);
		// Creation type "G" leaves the staging cell null, so no candy is built there even though
		// `tmpKey` is still returned.
		if( charKey == "G" ){
			_CandyObjArray[row,col] = null;
		}else{
			_CandyObjArray[row,col] = tmpKey;
		}
		
		// 關卡設定使用　回傳 設定
		return tmpKey;
	}

	// 取得地圖指定 大小
	public string GetMapKey(int x,int y)
	{ 
		// Out-of-range coordinates return "ERROR", which never equals a candy key, so neighbour
		// comparisons in the random pickers simply fail there.
		if( x < 0 || y < 0 ){
			return "ERROR";
		}
		if ( x >= LevelManager.Instance.GribVisibleSize.height ) { return "ERROR"; }
		if ( y >= LevelManager.Instance.GribVisibleSize.width ) { return "ERROR"; }
		// 只取自然的
		if ( spawn.b_CandyObjArray == false ) {
			// Outside staging, a cell without a live candy falls back to the key in the level
			// data.
			if ( CandyObjArray[x,y] == null ){
				// 轉換 方向定義
				if(LevelManager.GetObjKeyByID(LevelManager.Instance.obj[x,y]) == "A_B" ) return "A";
				if(LevelManager.GetObjKeyByID(LevelManager.Instance.obj[x,y]) == "B_B" ) return "B";
				if(LevelManager.GetObjKeyByID(LevelManager.Instance.obj[x,y]) == "C_B" ) return "C";
				if(LevelManager.GetObjKeyByID(LevelManager.Instance.obj[x,y]) == "D_B" ) return "D";
				if(LevelManager.GetObjKeyByID(LevelManager.Instance.obj[x,y]) == "E_B" ) return "E";
				if(LevelManager.GetObjKeyByID(LevelManager.Instance.obj[x,y]) == "F_B" ) return "F";
				return LevelManager.GetObjKeyByID(LevelManager.Instance.obj[x,y]);
			}else{
				// 轉換 方向定義
				if(CandyObjArray[x,y].candy.Key == "A_B" ) return "A";
				if(CandyObjArray[x,y].candy.Key == "B_B" ) return "B";
				if(CandyObjArray[x,y].candy.Key == "C_B" ) return "C";
				if(CandyObjArray[x,y].candy.Key == "D_B" ) return "D";
				if(CandyObjArray[x,y].candy.Key == "E_B" ) return "E";
				if(CandyObjArray[x,y].candy.Key == "F_B" ) return "F";
				return CandyObjArray[x,y].candy.Key;
			}
		}
		
		// 生成輔助用
		if ( _CandyObjArray[x,y] == null ) {
			// 轉換 方向定義
			if(LevelManager.GetObjKeyByID(LevelManager.Instance.obj[x,y]) == "A_B" ) return "A";
			if(LevelManager.GetObjKeyByID(LevelManager.Instance.obj[x,y]) == "B_B" ) return "B";
			if(LevelManager.GetObjKeyByID(LevelManager.Instance.obj[x,y]) == "C_B" ) return "C";
			if(LevelManager.GetObjKeyByID(LevelManager.Instance.obj[x,y]) == "D_B" ) return "D";
			if(LevelManager.GetObjKeyByID(LevelManager.Instance.obj[x,y]) == "E_B" ) return "E";
			if(LevelManager.GetObjKeyByID(LevelManager.Instance.obj[x,y]) == "F_B" ) return "F";

			return LevelManager.GetObjKeyByID(LevelManager.Instance.obj[x,y]);
		}
		// 轉換 方向定義
		if(_CandyObjArray[x,y] == "A_B" ) return "A";
		if(_CandyObjArray[x,y] == "B_B" ) return "B";
		if(_CandyObjArray[x,y] == "C_B" ) return "C";
		if(_CandyObjArray[x,y] == "D_B" ) return "D";
		if(_CandyObjArray[x,y] == "E_B" ) return "E";
		if(_CandyObjArray[x,y] == "F_B" ) return "F";
		return _CandyObjArray[x,y];
	}

	// 亂數取得寶石
	public string RandomCandy(int x,int y,string mkey = "")
	{
		// Draws uniformly from the spawn list, so a key listed twice is twice as likely. It
		// rejects a draw that would make three in a line with two neighbours on one side, or with
		// one neighbour on each side, along rows (x) or columns (y). Example: at (2,3), if (2,1)
		// and (2,2) are both "B", then "B" is rejected by the y-1, y-2 test.
		int index = -1;
		string _rKey = "A";
		int count = 0;
		string ErrorKey = "Error_Key";
		List<LevelManager.LevelObject> SpawnChance = LevelManager.Instance.gemSpawnChance;
		// When `PassLevel.action` and `isWinFlag` are both set, draws come from
		// `gemSpawnChanceAll`. The integer `Random.Range` excludes its maximum, so the index stays
		// in `[0, Count)`, and an empty list makes the indexing throw.
		if ( PassLevel.action )
			if ( PassLevel.isWinFlag )
				SpawnChance = LevelManager.Instance.gemSpawnChanceAll;
		while(true)
		{
			index = Random.Range(0,SpawnChance.Count);
			_rKey = SpawnChance[index].key;
			
			ErrorKey = _rKey;
			
			// 兩個相同的阻擋
			bool BThereIsOne = false;
			if (_rKey == GetMapKey(x+1,y) && _rKey == GetMapKey(x+2,y)){
				BThereIsOne = true;
			}else if (_rKey == GetMapKey(x-1,y) && _rKey == GetMapKey(x-2,y)){
				BThereIsOne = true;
			}else if (_rKey == GetMapKey(x,y+1) && _rKey == GetMapKey(x,y+2)) {
				BThereIsOne = true;
			}else if (_rKey == GetMapKey(x,y-1) && _rKey == GetMapKey(x,y-2)) {
				BThereIsOne = true;
			}else if (_rKey == GetMapKey(x-1,y) && _rKey == GetMapKey(x+1,y)){
				BThereIsOne = true;
			}else if (_rKey == GetMapKey(x,y-1) && _rKey == GetMapKey(x,y+1)){
				BThereIsOne = true;
			}
			// 養成凍結條件 可空值情況
			if ( BThereIsOne == false ){
				// A non-empty `mkey` is also excluded, so a draw equal to it is retried like a
				// line.
				if( mkey != string.Empty ){
					if( mkey != _rKey ){
						return _rKey;
					}
				}else{	
					return _rKey;
				}
			}
			// Each rejected draw counts once; on the 1001st rejection the method gives up and
			// returns "CreateError".
			count++;
			if( count > 1000 ){
				Debug.LogError("create Candy Error 100+");
				return "CreateError";
			}
		}
	}

	
	// 亂數取得寶石
	public string RandomCandy2(int x,int y,string mkey = "")
	{
		// Same drawing and line rule as `RandomCandy`, except that keys whose "type" entry in
		// `DataManager` is above 6 are skipped.
		int index = -1;
		string _rKey = "A";
		int count = 0;
		string ErrorKey = "Error_Key";
		List<LevelManager.LevelObject> SpawnChance = LevelManager.Instance.gemSpawnChance;
		if ( PassLevel.action )
			if ( PassLevel.isWinFlag )
				SpawnChance = LevelManager.Instance.gemSpawnChanceAll;
		while(true)
		{
			index = Random.Range(0,SpawnChance.Count);
			_rKey = SpawnChance[index].key;
			
			// Special 不給生成就跳下一個生成 
			int itype = int.Parse(Singleton<DataManager>.Instance.dDataGameObj[_rKey]["type"]);

			// Skipped draws jump straight to the next draw and do not count toward the
			// 1000-rejection limit.
			if( itype > 6 ) continue;

			ErrorKey = _rKey;

			// 兩個相同的阻擋
			bool BThereIsOne = false;
			if (_rKey == GetMapKey(x+1,y) && _rKey == GetMapKey(x+2,y)){
				BThereIsOne = true;
			}else if (_rKey == GetMapKey(x-1,y) && _rKey == GetMapKey(x-2,y)){
				BThereIsOne = true;
			}else if (_rKey == GetMapKey(x,y+1) && _rKey == GetMapKey(x,y+2)) {
				BThereIsOne = true;
			}else if (_rKey == GetMapKey(x,y-1) && _rKey == GetMapKey(x,y-2)) {
				BThereIsOne = true;
			}else if (_rKey == GetMapKey(x-1,y) && _rKey == GetMapKey(x+1,y)){
				BThereIsOne = true;
			}else if (_rKey == GetMapKey(x,y-1) && _rKey == GetMapKey(x,y+1)){
				BThereIsOne = true;
			}
			// 養成凍結條件 可空值情況
			if ( BThereIsOne == false ){
				if( mkey != string.Empty ){
					if( mkey != _rKey ){
						return _rKey;
					}
				}else{	
					return _rKey;
				}
			}
			count++;
			if( count > 1000 ){
				Debug.LogError("create Candy Error 100+");
				return "CreateError";
			}
		}
	}
	
	// DropObj 資料生成
	public void ClearCandyDropObjArray()
	{
		// A fresh array starts all null, and `GetDropTmpKey` reports null as "ERROR", so cleared
		// cells never count as matching neighbours.
		CandyDropObjArray = new string[LevelManager.Instance.GribVisibleSize.height, LevelManager.Instance.GribVisibleSize.width];
	}

	// Candy 生成
	public void createCandyByRowAndCol(int row,int col)
	{
		// Picks one random key with no line check at all, then builds through the keyed overload.
		List<LevelManager.LevelObject> SpawnChance = LevelManager.Instance.gemSpawnChance;
		if ( PassLevel.action )
			if ( PassLevel.isWinFlag )
				SpawnChance = LevelManager.Instance.gemSpawnChanceAll;
		int index = 0 ;
		index = Random.Range(0,SpawnChance.Count);
		string Key = SpawnChance[index].key;
		
		createCandyByRowAndCol(row,col,Key);
	}
	
	// Candy 生成
	public void createCandyByRowAndCol(int row,int col,string key)
	{
		// Builds a candy at the given cell with no skill and index "0", records it in
		// `CandyObjArray` and sets `isProtect` on it.
		GameObject gObj = (GameObject)Instantiate(CandyPrefab);
		gObj.transform.SetParent(CandyParent.transform,false);
		ObjTmp = gObj.gameObject;
		CandyObj obj = ObjTmp.GetComponent<CandyObj>();
		CandyObjArray[row,col] = obj;
		obj.InitCandyObj(row,col,key,-1,"0");
		obj.candy.isProtect = true;
	}
	
	// 取得地圖指定 狀態
	public string GetDropTmpKey(int x,int y)
	{ 
		// Returns "ERROR" when the cell is out of range or has no recorded drop key. Only keys
		// stored in `CandyDropObjArray` count here; live candies are not consulted.
		if( x < 0 || y < 0 ){
			return "ERROR";
		}
		if ( x >= LevelManager.Instance.GribVisibleSize.height ) { return "ERROR"; }
		if ( y >= LevelManager.Instance.GribVisibleSize.width ) { return "ERROR"; }
		if ( CandyDropObjArray[x,y] == null  ) { return "ERROR"; }
		if ( CandyDropObjArray[x,y] == string.Empty  ) { return "ERROR"; }
		// index
		return CandyDropObjArray[x,y];;
	}
    
	/// <summary>
	/// Refill spawn. It makes up to 10 draws, rejecting any key that would make four in a line with
	/// three recorded drop keys; each of the four four-cell windows through the cell is tested on
	/// both axes. Example: drop keys "C" at rows r+1 and r+2 and r-1 reject "C" through the r-1,
	/// r+1, r+2 test. Three in a line is allowed.
	/// </summary>
	public void createAndDropObjByPoint(int index, int row,int col,int type)
	{
		
		List<LevelManager.LevelObject> SpawnChance = LevelManager.Instance.gemSpawnChance;
		if ( PassLevel.action )
			if ( PassLevel.isWinFlag )
				SpawnChance = LevelManager.Instance.gemSpawnChanceAll;
		int _index = 0 ;
		_index = Random.Range(0,SpawnChance.Count);
		string key = SpawnChance[_index].key;
		// 標準射	index 
		//  3 , ( row,col )
		//  ---
		//  2 , ( row,col )
		//  ---
		//  1 , ( row,col )
		//  ---
		// index , (row,col)
		bool bCreateFlag = false;
		for( int i = 0 ; i < 10 ; i++){
			bCreateFlag = false;
			_index = Random.Range(0,SpawnChance.Count);
			key = SpawnChance[_index].key;
			
			// The draw is recorded before testing; the tests read only neighbours, and the last
			// draw stays recorded for later drops even if the key is replaced below.
			CandyDropObjArray[row,col] = key;
			
			// 檢測Key是否與周圍Grid相同 有相同 bCreateFlag = true
			if (key == GetDropTmpKey(row+1,col) && key == GetDropTmpKey(row+2,col) && key == GetDropTmpKey(row+3,col)){
				bCreateFlag = true;
			}else if (key == GetDropTmpKey(row-1,col) && key == GetDropTmpKey(row-2,col) && key == GetDropTmpKey(row-3,col)){
				bCreateFlag = true;
			}else if (key == GetDropTmpKey(row,col+1) && key == GetDropTmpKey(row,col+2) && key == GetDropTmpKey(row,col+3)) {
				bCreateFlag = true;
			}else if (key == GetDropTmpKey(row,col-1) && key == GetDropTmpKey(row,col-2) && key == GetDropTmpKey(row,col-3)) {
				bCreateFlag = true;
			}else if (key == GetDropTmpKey(row-1,col) && key == GetDropTmpKey(row+1,col) && key == GetDropTmpKey(row+2,col)){
				bCreateFlag = true;
			}else if (key == GetDropTmpKey(row,col-1) && key == GetDropTmpKey(row,col+1) && key == GetDropTmpKey(row,col+2)){
				bCreateFlag = true;
			}else if (key == GetDropTmpKey(row-2,col) && key == GetDropTmpKey(row-1,col) && key == GetDropTmpKey(row+1,col)){
				bCreateFlag = true;
			}else if (key == GetDropTmpKey(row,col-2) && key == GetDropTmpKey(row,col-1) && key == GetDropTmpKey(row,col+1)){
				bCreateFlag = true;
			}
			// 不ok 就跳出
			if ( false == bCreateFlag ){
				break;
			}
		}
		
		// After 10 rejections the last drawn key is kept anyway and an error is logged.
		if( bCreateFlag )
			Debug.LogError("Create  10+");
		
		// 創造類型 如為 空冰 就不產生 物件
		string charKey = LevelManager.GetObjCreateCandy(LevelManager.Instance.obj[row,col]);
		// A creation type other than "@" or "G" overrides the random key.
		if( charKey != "@" && charKey != "G" ){
			key = charKey;
		}
		
		// 創鍵 新掉的 樹幹
		if ( RemoveControlle.Controlle.addDangao > 0 ) {
			if ( (row) == LevelManager.Instance.GribVisibleSize.height-1 ) {
				RemoveControlle.Controlle.addDangao -= 1;
				key = "DG";
			} else if ( GribSpawner.spawn.CellObjArray[row,col].cell.Key == "X" ) {	
				bool addDG = true;
				for ( int _row = row + 1 ; _row < LevelManager.Instance.GribVisibleSize.height ; _row++ ) {
					if ( _row >= LevelManager.Instance.GribVisibleSize.height-1 ) continue;
					if ( DropController.Controlle.isNullGrid(_row,col)) continue;
					if ( GribSpawner.spawn.CellObjArray[_row,col].cell.Key == "X" ) {
						addDG = false;
					}
				}
				if ( addDG == true ) {
					RemoveControlle.Controlle.addDangao -= 1;
					key = "DG";
				}
			}
		} 
		
		GameObject gObj = (GameObject)Instantiate(CandyPrefab);
		gObj.transform.SetParent(CandyParent.transform,false);
		ObjTmp = gObj.gameObject;
		CandyObj obj = ObjTmp.GetComponent<CandyObj>();
		CandyObjArray[row,col] = obj;
		obj.InitCandyObj(row,col,key,-1,"0");
		
        // Starts at the position of row height-1+index, so successive drops stack further out;
        // with height 9 and index 2 it starts at row 10. `DropTo` then moves it to its target
        // cell.
        obj.transform.localPosition = Ulti.GetPositionByRowCol(LevelManager.Instance.GribVisibleSize.height-1+index,col);

        obj.DropTo(row,col, type, 1);
	}

    /// <summary>
    /// Coroutine variant of the refill spawn. It uses the same four-in-a-line test and
    /// creation-type override, but it does not record its key in `CandyDropObjArray`, never
    /// substitutes "DG", and places the candy directly at `pos`.
    /// </summary>
    public IEnumerator createAndDropObjByPoint(Vector3 pos, int row, int col)
    {

        List<LevelManager.LevelObject> SpawnChance = LevelManager.Instance.gemSpawnChance;
        if (PassLevel.action)
            if (PassLevel.isWinFlag)
                SpawnChance = LevelManager.Instance.gemSpawnChanceAll;
        int _index = 0;
        _index = Random.Range(0, SpawnChance.Count);
        string key = SpawnChance[_index].key;

        bool bCreateFlag = false;
        for (int i = 0; i < 10; i++)
        {
            bCreateFlag = false;
            _index = Random.Range(0, SpawnChance.Count);
            key = SpawnChance[_index].key;

            // 檢測Key是否與周圍Grid相同 有相同 bCreateFlag = true
            if (key == GetDropTmpKey(row + 1, col) && key == GetDropTmpKey(row + 2, col) && key == GetDropTmpKey(row + 3, col))
            {
                bCreateFlag = true;
            }
            else if (key == GetDropTmpKey(row - 1, col) && key == GetDropTmpKey(row - 2, col) && key == GetDropTmpKey(row - 3, col))
            {
                bCreateFlag = true;
            }
            else if (key == GetDropTmpKey(row, col + 1) && key == GetDropTmpKey(row, col + 2) && key == GetDropTmpKey(row, col + 3))
            {
                bCreateFlag = true;
            }
            else if (key == GetDropTmpKey(row, col - 1) && key == GetDropTmpKey(row, col - 2) && key == GetDropTmpKey(row, col - 3))
            {
                bCreateFlag = true;
            }
            else if (key == GetDropTmpKey(row - 1, col) && key == GetDropTmpKey(row + 1, col) && key == GetDropTmpKey(row + 2, col))
            {
                bCreateFlag = true;
            }
            else if (key == GetDropTmpKey(row, col - 1) && key == GetDropTmpKey(row, col + 1) && key == GetDropTmpKey(row, col + 2))
            {
                bCreateFlag = true;
            }
            else if (key == GetDropTmpKey(row - 2, col) && key == GetDropTmpKey(row - 1, col) && key == GetDropTmpKey(row + 1, col))
            {
                bCreateFlag = true;
            }
            else if (key == GetDropTmpKey(row, col - 2) && key == GetDropTmpKey(row, col - 1) && key == GetDropTmpKey(row, col + 1))
            {
                bCreateFlag = true;
            }
            // 不ok 就跳出
            if (false == bCreateFlag)
            {
                break;
            }
        }

        if (bCreateFlag)
            Debug.LogError("Create  10+");

        // 創造類型 如為 空冰 就不產生 物件
        string _DropObj = LevelManager.GetObjCreateCandy(LevelManager.Instance.obj[row, col]);
        if (_DropObj != "@" && _DropObj != "G")
        {
            key = _DropObj;
        }

        GameObject candy = (GameObject)Instantiate(CandyPrefab);
        candy.transform.SetParent(CandyParent.transform, false);
        ObjTmp = candy.gameObject;
        CandyObj candyscript = ObjTmp.GetComponent<CandyObj>();
        CandyObjArray[row, col] = candyscript;
        candyscript.InitCandyObj(row, col, key, -1, "0");

        candyscript.transform.localPosition = pos;
        // All the work happens before this single yield, on the coroutine's first step.
        yield return null;
    }
    // 座標與 Grid 判定
    public GameObject CandyTouchChecker(Vector3 mouseposition)
	{
		// Converts the screen point through the main camera and returns the object of the 2D
		// collider under it, or null when none is hit.
		Vector3 pos = Camera.main.ScreenToWorldPoint(mouseposition);
		Vector2 mousePos2D = new Vector2(pos.x,pos.y);
		
		if( Physics2D.OverlapPoint(mousePos2D) )
			return Physics2D.OverlapPoint(mousePos2D).gameObject;
		
		return null;
	}
	
	// 距離檢測
	public bool DistanceChecker(GameObject obj1,GameObject obj2)
	{
		Vector2 jewel1 = obj1.GetComponent<CandyObj>().candy.Position;
		Vector2 jewel2 = obj2.GetComponent<CandyObj>().candy.Position;
		
		// The distance is measured between grid positions, so orthogonal neighbours (distance 1)
		// and the same cell pass, while diagonal neighbours (about 1.414) fail.
		if(Vector2.Distance(jewel1,jewel2) <= 1)
		{
			return true;
		}
		else
		{
			return false;
		} 
	}
	
	// 交換 Array
	public void SwapCandyPosition(CandyObj jewel1,CandyObj jewel2)
	{
		// Exchanges the two candies' `candy.Position` values and stores each candy in
		// `CandyObjArray` at its new position. Only the last two writes decide the result.
		// Example: A at (1,2) and B at (1,3) end with `[1,3]` = A and `[1,2]` = B. Calling it
		// twice undoes the swap, which `RuleChecker` relies on.
		CandyObj j1 = jewel1.GetComponent<CandyObj>();
		CandyObj j2 = jewel2.GetComponent<CandyObj>();    
		Vector2 jewelP = j1.candy.Position;
		
		j1.candy.Position = j2.candy.Position;
		j2.candy.Position = jewelP;
		CandyObj tmp = spawn.CandyObjArray[(int)j1.candy.Position.x, (int)j1.candy.Position.y];
		
		spawn.CandyObjArray[(int)j1.candy.Position.x, (int)j1.candy.Position.y] = jewel2;
		spawn.CandyObjArray[(int)j1.candy.Position.x, (int)j1.candy.Position.y].candy.Position = jewel2.candy.Position;
		
		spawn.CandyObjArray[(int)j2.candy.Position.x, (int)j2.candy.Position.y] = tmp;
		spawn.CandyObjArray[(int)j2.candy.Position.x, (int)j2.candy.Position.y].candy.Position = tmp.candy.Position;
		
		CandyObj tmpj1 = j1;
		
		spawn.CandyObjArray[(int)j2.candy.Position.x, (int)j2.candy.Position.y] = j2;
		spawn.CandyObjArray[(int)j2.candy.Position.x, (int)j2.candy.Position.y].candy.Position = j2.candy.Position;
		
		spawn.CandyObjArray[(int)j1.candy.Position.x, (int)j1.candy.Position.y] = tmpj1;
		spawn.CandyObjArray[(int)j1.candy.Position.x, (int)j1.candy.Position.y].candy.Position = tmpj1.candy.Position;
	}
	
	// 檢查是否可移除
	public bool CheckCanRemvoe(CandyObj obj1,CandyObj obj2)
	{
		// Measures the column and row runs that `obj1` would join at `obj2`'s position; two or
		// more matching candies in either run mean a line of three.
		if(obj1.GetCollumn(obj2.candy.Position,obj1.candy.CandyType).Count >= 2 || obj1.GetRow(obj2.candy.Position,obj1.candy.CandyType).Count >= 2)
		{
			int GItemC = 0;
			if(obj1.GetCollumn(obj2.candy.Position,obj1.candy.CandyType).Count > 0 ){
				GItemC = 0;
				for ( int i = 0 ; i < obj1.GetCollumn(obj2.candy.Position,obj1.candy.CandyType).Count ; i++) {
					// Counts run members whose "specialtype" is 100. A non-empty value that is not
					// numeric makes `int.Parse` throw.
					if ( Singleton<DataManager>.Instance.dDataGameObj[ obj1.GetCollumn(obj2.candy.Position,obj1.candy.CandyType)[i].candy.Key ]["specialtype"] != string.Empty ){
						int GItem = int.Parse( Singleton<DataManager>.Instance.dDataGameObj[ obj1.GetCollumn(obj2.candy.Position,obj1.candy.CandyType)[i].candy.Key ]["specialtype"] );
						if ( GItem == 100 )
							GItemC ++;
					}
				}
			}
			int _GItemC = 0;
			if(obj1.GetRow(obj2.candy.Position,obj1.candy.CandyType).Count > 0 ){
				_GItemC = 0;
				for ( int i = 0 ; i < obj1.GetRow(obj2.candy.Position,obj1.candy.CandyType).Count ; i++) {
					if ( Singleton<DataManager>.Instance.dDataGameObj[ obj1.GetRow(obj2.candy.Position,obj1.candy.CandyType)[i].candy.Key ]["specialtype"] != string.Empty ){
						int GItem = int.Parse( Singleton<DataManager>.Instance.dDataGameObj[ obj1.GetRow(obj2.candy.Position,obj1.candy.CandyType)[i].candy.Key ]["specialtype"] );
						if ( GItem == 100 )
							_GItemC ++;
					}
				}
			}
			// If `obj1` is specialtype "100" and every member of both runs is too, the swap is
			// refused. Example: 2 column members, both 100, and 0 row members give 2 == 2 and 0 ==
			// 0, so the result is false.
			string GItemSkill = Singleton<DataManager>.Instance.dDataGameObj[ obj1.candy.Key ]["specialtype"];
			// 非互動性物件
			if( GItemSkill == "100" && GItemC == obj1.GetCollumn(obj2.candy.Position,obj1.candy.CandyType).Count && _GItemC == obj1.GetRow(obj2.candy.Position,obj1.candy.CandyType).Count )
				return false;
			return true;
		}
		return false;
	}
	
	// 檢測是否為技能 (橫移 直移 直移)
	public bool CheckSkillHV(CandyObj Candy1)
	{
		// True only for the horizontal or vertical line skill.
		if ( Candy1.candy.skillType == SkillType.H_SKILL ) return true;
		if ( Candy1.candy.skillType == SkillType.V_SKILL ) return true;
		return false;
	}
	
	public bool CheckSkillType(CandyObj Candy,SkillType Type)
	{
		if ( Candy.candy.skillType == Type ) return true;
		return false;
	}
	
	// 判斷交換是否可消除
	public bool RuleChecker(GameObject obj1,GameObject obj2)
	{
		// 關閉 對面 清冰 可調式 八爪
		ClearisQingpingList();
		
		// 指令 CandyObj
		CandyObj Candy1 = obj1.GetComponent<CandyObj>();
		CandyObj Candy2 = obj2.GetComponent<CandyObj>();
		Candy1.candy.isSelect = true;
		Candy2.candy.isSelect = false;
		
		// Candidate groups for each candy at its partner's spot, combined with the candy itself by
		// `Ulti.ListPlus`; `CandyProcess` later tests their counts against 2.
		List<CandyObj> list1 = Ulti.ListPlus(Candy1.GetCollumn(Candy2.candy.Position, Candy1.candy.CandyType), Candy1.GetRow(Candy2.candy.Position, Candy1.candy.CandyType), Candy1);
		List<CandyObj> list2 = Ulti.ListPlus(Candy2.GetCollumn(Candy1.candy.Position, Candy2.candy.CandyType), Candy2.GetRow(Candy1.candy.Position, Candy2.candy.CandyType), Candy2);
		
		isSwitch = false;
		
		// `&&` binds tighter than `||`, so this reads as `isPlayDebug || (isPanda && iPandaCount
		// == 1)`. In that case the swap is always applied, both visually and in the grid, and no
		// match is judged.
		if( DataManager.isPlayDebug || DataManager.isPanda && DataManager.iPandaCount == 1 )
		{
			Candy1.MoveTo(obj2.transform.localPosition);
			Candy2.MoveTo(obj1.transform.localPosition);
			SwapCandyPosition(Candy1,Candy2);
			return false;
		}
		
		if ( DataManager.iPandaCount == 2) DataManager.iPandaCount = 0;
		
		// 強化消除
		if ( Candy1.candy.skillType != SkillType.NONE || Candy2.candy.skillType != SkillType.NONE
		    || Candy1.candy.skillType != SkillType.C_SKILL || Candy2.candy.skillType != SkillType.C_SKILL )
		{
			// When a colour skill is involved, a partner without it whose `CandyType` is above 6
			// makes both candies bounce back and the swap is refused.
			if ( Candy1.candy.skillType == SkillType.C_SKILL || Candy2.candy.skillType == SkillType.C_SKILL ) {
				if ( Candy1.candy.CandyType > 6 && Candy1.candy.skillType != SkillType.C_SKILL) {
					Candy1.SetBackAnimation(obj2);
					Candy2.SetBackAnimation(obj1);
					return false;
				}
				if ( Candy2.candy.CandyType > 6 && Candy2.candy.skillType != SkillType.C_SKILL) {
					Candy1.SetBackAnimation(obj2);
					Candy2.SetBackAnimation(obj1);
					return false;
				}
			}
			
			// 檢測是否技能
			bool flag = SkillSwitch(obj1,obj2);

			// 成立強化就撥一樣
			if ( flag )
				return true;
		}

		// 交換結果 若合乘一波 就撥一波
		if(CheckCanRemvoe(Candy1,Candy2) || CheckCanRemvoe(Candy2,Candy1))
		{
			RemoveControlle.Controlle.isChange = true;
			// 動畫 就進去吧
			Candy1.MoveTo(obj2.transform.localPosition);
			Candy2.MoveTo(obj1.transform.localPosition);
			// 座標交換
			SwapCandyPosition( Candy1 , Candy2 );
			StartCoroutine(CandyProcess(list1,list2,obj1,obj2));
			isSwitch = true;
			return true;
		}else{
			// `isSwitch` was cleared above, so this swap always runs; it lets the clear-ice check
			// below see the swapped layout.
			if ( !isSwitch ) SwapCandyPosition(Candy1,Candy2);
		}
		
		// 是否存在清冰道具
		if ( RemoveControlle.Controlle.RuleCheckerFour(Candy1).Count > 1 || RemoveControlle.Controlle.RuleCheckerFour(Candy2).Count > 1 )
		{
			RemoveControlle.Controlle.isChange = true;
			Candy1.MoveTo(obj2.transform.localPosition);
			Candy2.MoveTo(obj1.transform.localPosition);
			StartCoroutine(CandyProcess(list1,list2,obj1,obj2));
			isSwitch = true;
		}else{
			SwapCandyPosition(Candy1,Candy2);
		}
		
		// 無移動 可撥動 不可消除
		if ( !isSwitch ) {
			SoundController.Sound.playNow("switch_sound_2");
			Candy1.SetBackAnimation(obj2);
			
			Candy2.SetBackAnimation(obj1);
		}else{

		}
		
		// Return
		return isSwitch;
	}
	
	
	// 關閉 對方 清冰內容
	private void ClearisQingpingList()
	{
		// Every candy keyed "QP" has all entries of its `isQingpingList` set to false.
		List<CandyObj> _Qingping = new List<CandyObj>();
		for ( int i = 0 ; i < LevelManager.Instance.GribVisibleSize.width ; i++ ) {
			for ( int ii = 0 ; ii < LevelManager.Instance.GribVisibleSize.height ; ii++ ) {
				if ( spawn.CandyObjArray[ii,i] && spawn.CandyObjArray[ii,i].candy.Key == "QP" ){
					for ( int _i = 0 ; _i < spawn.CandyObjArray[ii,i].isQingpingList.Length ; _i++ ) {
						spawn.CandyObjArray[ii,i].isQingpingList[_i] = false;
					}
				}
			}
		}
	}

	// 動畫 播放結束
	// Candy Anim 播放
	public IEnumerator CandyProcess(List<CandyObj> list1, List<CandyObj> list2, GameObject obj1, GameObject obj2)
	{
		// Waits one animation duration of `Candy1`, or of `Candy2` if `Candy1` is gone; Unity
		// treats destroyed components as null in these checks.
		CandyObj Candy1 = obj1.GetComponent<CandyObj>();
		CandyObj Candy2 = obj2.GetComponent<CandyObj>();
		if ( Candy1 ){
			yield return new WaitForSeconds(Candy1.candyObjAnim.GetOneTime());
		}else if ( Candy2 ){
			yield return new WaitForSeconds(Candy2.candyObjAnim.GetOneTime());
		}

		
		int c1 = list1.Count;
		int c2 = list2.Count;

		//播放動畫完 移除物件
		if(Candy1 && Candy2){
			// Only a candy whose group reached 2 or more is passed to `CheckObj`, and only when
			// both candies still exist.
			if( c1 >= 2 ){
				RemoveControlle.Controlle.CheckObj(Candy1);
			}
			if( c2 >= 2 ){
				RemoveControlle.Controlle.CheckObj(Candy2);
			}
		
			RemoveControlle.Controlle.isChange = false;
		}
		
		// `isJelly` is set whether or not removal ran.
		RemoveControlle.Controlle.isJelly = true;
	}
	
	// 兩物件技能檢測 C強化 Z強
	public bool SkillSwitch(GameObject obj1,GameObject obj2)
	{
		// 指令 CandyObj
		CandyObj Candy1 = obj1.GetComponent<CandyObj>();
		// When either candy is a colour bomb, the pair is swapped first. When both carry other
		// skills, `Candy2` is swapped, its `isUseSkill` is cleared and it is destroyed, so later
		// combos act through `Candy1`.
		CandyObj Candy2 = obj2.GetComponent<CandyObj>();
		if(Candy1.candy.skillType == SkillType.C_SKILL || Candy2.candy.skillType == SkillType.C_SKILL)
		{
			Candy1.MoveTo(obj2.transform.localPosition);
			Candy2.MoveTo(obj1.transform.localPosition);
			SwapCandyPosition(Candy1,Candy2);
		}else if(Candy1.candy.skillType != SkillType.NONE && Candy2.candy.skillType != SkillType.NONE)
		{
			Candy1.MoveTo(obj2.transform.localPosition);
			Candy2.MoveTo(obj1.transform.localPosition);
			SwapCandyPosition(Candy1,Candy2);
			Candy2.candy.isUseSkill = false;
			Candy2.Destroy();

		}
		
		// The colour-bomb pairings are tried in order: C+C, then T, L, H/V, then an ordinary
		// partner. C+C must come first because the later tests also accept a C partner.
		if(Candy1.candy.skillType == SkillType.C_SKILL || Candy2.candy.skillType == SkillType.C_SKILL)
		{
			// 強化彩虹 特製 光效
			if(CheckSkillType(Candy1,SkillType.C_SKILL) && CheckSkillType(Candy2,SkillType.C_SKILL))
			{
				// Midpoint of the two positions: x1 - (x1 - x2) / 2 = (x1 + x2) / 2, so x values 2
				// and 4 give 3.
				CCpos = new Vector3(Candy1.transform.localPosition.x - (Candy1.transform.localPosition.x - Candy2.transform.localPosition.x)/2,
				                    Candy1.transform.localPosition.y - (Candy1.transform.localPosition.y - Candy2.transform.localPosition.y)/2,0f);
				Candy2.candy.skillType = SkillType.NONE;
				Candy2.candyObjAnim.ColorCCHittedColorCandy(Ulti.GetPositionByRowCol((int)Candy1.candy.Position.x,(int)Candy1.candy.Position.y));
				Candy1.candy.skillType = SkillType.C_C_SKILL;
				Candy1.Destroy();
				// Sound
				SoundController.Sound.playNow("skill_c_big");
				StartCoroutine( SoundController.Sound.DelayedPlay("wonderful",1.8f) );
				
				return true;
			}
			
			// C + 其他
			if ((CheckSkillType(Candy1,SkillType.T_SKILL) || CheckSkillType(Candy1,SkillType.C_SKILL) )&& 
			    (CheckSkillType(Candy2,SkillType.T_SKILL) || CheckSkillType(Candy2,SkillType.C_SKILL) )){
				// Whichever candy holds the colour skill gets the combined skill, takes the
				// partner's `CandyType` and is destroyed; the partner is reset to
				// `CandyState.NONE` and flagged `isUseSkill` and `isChangeC`. The L and H/V
				// branches below follow the same split.
				if (CheckSkillType(Candy2,SkillType.C_SKILL) ){
					Candy2.candy.skillType = SkillType.T_C_SKILL;
					
					// 跟生成狀態
					Candy1.candy.State = CandyState.NONE;
					Candy1.candy.isUseSkill = true;
					Candy1.candy.isChangeC = true;
					Candy2.candy.CandyType = Candy1.candy.CandyType;
					// 清除
					Candy2.Destroy();
				}else{
					Candy1.candy.skillType = SkillType.T_C_SKILL;
					Candy2.candy.State = CandyState.NONE;
					Candy2.candy.isUseSkill = true;
					Candy2.candy.isChangeC = true;
					Candy1.candy.CandyType = Candy2.candy.CandyType;
					Candy1.Destroy();
				}
				// Sound
				StartCoroutine( SoundController.Sound.DelayedPlay("colorbomb_idle",1.8f) );
				
				return true;
			}
			
			// C + 其他
			if ((CheckSkillType(Candy1,SkillType.L_SKILL) || CheckSkillType(Candy1,SkillType.C_SKILL)) && 
			    (CheckSkillType(Candy2,SkillType.L_SKILL) || CheckSkillType(Candy2,SkillType.C_SKILL)) ){
				if (CheckSkillType(Candy2,SkillType.C_SKILL) ){
					Candy2.candy.skillType = SkillType.L_C_SKILL;
					
					// 跟生成狀態
					Candy1.candy.State = CandyState.NONE;
					Candy1.candy.isUseSkill = true;
					Candy1.candy.isChangeC = true;
					Candy2.candy.CandyType = Candy1.candy.CandyType;
					Candy2.Destroy();
				}else{
					Candy1.candy.skillType = SkillType.L_C_SKILL;
					
					Candy2.candy.State = CandyState.NONE;
					Candy2.candy.isUseSkill = true;
					Candy2.candy.isChangeC = true;
					Candy1.candy.CandyType = Candy2.candy.CandyType;
					Candy1.Destroy();
				}
				// Sound
				StartCoroutine( SoundController.Sound.DelayedPlay("colorbomb_idle",1.8f) );
				return true;
			}
			
			// C + H or V 指定類型 技能
			if ( (CheckSkillHV(Candy1) || CheckSkillType(Candy1,SkillType.C_SKILL)) && 
			    (CheckSkillHV(Candy2) || CheckSkillType(Candy2,SkillType.C_SKILL)) ) {
				
				if (CheckSkillType(Candy2,SkillType.C_SKILL) ){
					// 強化亂數
					Candy2.candy.skillType = SkillType.RANDOM_C_H_V_SKILL;
					Candy1.candy.State = CandyState.NONE;
					Candy1.candy.isUseSkill = true;
					Candy1.candy.isChangeC = true;
					Candy2.candy.CandyType = Candy1.candy.CandyType;
					Candy2.Destroy();
				}else{
					// 強化亂數
					Candy1.candy.skillType = SkillType.RANDOM_C_H_V_SKILL;
					Candy2.candy.State = CandyState.NONE;
					Candy2.candy.isUseSkill = true;
					Candy2.candy.isChangeC = true;
					Candy1.candy.CandyType = Candy2.candy.CandyType;
					Candy1.Destroy();
				}
				// Sound
				StartCoroutine( SoundController.Sound.DelayedPlay("colorbomb_idle",1.8f) );
				return true;
			}
			
			// C + 一般
			if ( CheckSkillType(Candy1,SkillType.C_SKILL) ){
				// 擁有彩虹特效的該方棋子將全體變成彩虹 並引爆
				Candy2.candy.State = CandyState.NONE;
				Candy2.candy.isChangeC = true;
				Candy1.candy.skillType = SkillType.C_SKILL;
				Candy1.candy.CandyType = Candy2.candy.CandyType;
				Candy1.Destroy();
				return true;
			}

			if ( CheckSkillType(Candy2,SkillType.C_SKILL) ){
				// 擁有彩虹特效的該方棋子將全體變成彩虹 並引爆
				Candy1.candy.State = CandyState.NONE;
				Candy1.candy.isChangeC = true;
				Candy2.candy.skillType = SkillType.C_SKILL;
				Candy2.candy.CandyType = Candy1.candy.CandyType;
				Candy2.Destroy();
				return true;
			}
			
		}
		
		// HV
		if ( CheckSkillHV(Candy1) && CheckSkillHV(Candy2) ){
			Candy1.candy.skillType = SkillType.CROSS_SKILL;
			Candy1.Destroy();
			// 強化橫
			return true;
		}else if ( ( CheckSkillType(Candy1,SkillType.T_SKILL) && CheckSkillType(Candy2,SkillType.T_SKILL) ) || ( CheckSkillType(Candy1,SkillType.L_SKILL) && CheckSkillType(Candy2,SkillType.L_SKILL) ) ) {
				Candy1.candy.skillType = SkillType.CROSS_H3_SKILL;
				Candy1.Destroy();
			return true;
		}
		// 誤會者
		if ( Candy1.candy.skillType == Candy2.candy.skillType )
			return false;
		
		// A T and L mix also becomes `CROSS_H3_SKILL`.
		if ( CheckSkillType(Candy1,SkillType.T_SKILL) || CheckSkillType(Candy1,SkillType.L_SKILL) ) {
			if( CheckSkillType(Candy2,SkillType.T_SKILL) || CheckSkillType(Candy2,SkillType.L_SKILL) ) {
				Candy1.candy.skillType = SkillType.CROSS_H3_SKILL;
				Candy1.Destroy();
				return true;
			}
		}
		
		// T 轉換 hv
		if ( CheckSkillHV(Candy1) || CheckSkillType(Candy1,SkillType.T_SKILL) ) {
			if ( CheckSkillHV(Candy2) || CheckSkillType(Candy2,SkillType.T_SKILL) ) {
				Candy1.candy.skillType = SkillType.METER_SKILL;
				Candy1.Destroy();
				return true;
			}
		}

		// L 轉換 hv
		if ( CheckSkillHV(Candy1) || CheckSkillType(Candy1,SkillType.L_SKILL) ) {
			if ( CheckSkillHV(Candy2) || CheckSkillType(Candy2,SkillType.L_SKILL) ) {
				// A line skill paired with L becomes H3 if either candy is H, otherwise V3; for
				// example V with L gives V3.
				if ( Candy1.candy.skillType == SkillType.H_SKILL || Candy2.candy.skillType == SkillType.H_SKILL )
					Candy1.candy.skillType = SkillType.H3_SKILL;
				else 
					Candy1.candy.skillType = SkillType.V3_SKILL;
				Candy1.Destroy();
				return true;
			}
		}


		
		// Skill pairs not covered above are not merged, and the caller falls back to ordinary
		// match checks.
		return false;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
