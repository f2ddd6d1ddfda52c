/*
 * Runs every special-power clear on the board grid in CandySpawner.spawn.CandyObjArray, indexed
 * [row, column], with rows bounded by LevelManager.Instance.GribVisibleSize.height and columns by
 * its width. Each clear follows the same path. It resolves the colour (−1 means read it from the
 * piece at the origin) and scans a shape of cells, taking a cell only if CheckRemove accepts it.
 * It records RemoveIndex and the islaying mark on the taken pieces, then a second loop calls
 * Destroy on those still unprotected and sums a score for EffectSpawner's bubble. Refused cells
 * may still lose a bgdj1, bgdj2 or bgdj3 top object through RemoveTopBySuo, and a piece whose
 * specialtype is 400 cuts the scan short. The animated powers wait on coroutines or DOTween
 * OnComplete callbacks before clearing, the three-line ones hold GameLogic.action.mGameState at
 * WAITREMOVE meanwhile, and all of them are reached through the static Controlle set in Awake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using System;
public class SkillController : MonoBehaviour {

	/// <summary>
	/// Single shared instance, assigned in every Awake, so with two SkillControllers in a scene it
	/// holds whichever woke last; the three-line effects call back through it.
	/// </summary>
	public static SkillController Controlle;

	/// <summary>
	/// Parent for every effect object spawned here; SetParent is called with worldPositionStays
	/// false, so the local positions from Ulti.GetPositionByRowCol are taken in this object's
	/// space.
	/// </summary>
	public GameObject CandyParent;
	
	/// <summary>
	/// Prefab for the growing line sprite used by PDestroy3H, PDestroy3V and PDestroy3HV; it needs
	/// a SpriteRenderer because its sprite is swapped per colour.
	/// </summary>
	public GameObject Candy2xPrefab;
	
	/// <summary>
	/// Prefab for the CC, QP and C effects; it needs a child named Candy2C with an Animator that
	/// has Play and Play_Long triggers.
	/// </summary>
	public GameObject Candy2cPrefab;

	/// <summary>
	/// Prefab for the balls PDestroyC flies toward matching pieces; its Animator needs fly and
	/// remove triggers.
	/// </summary>
	public GameObject caiqiu_flyball;

	// Use this for initialization
	void Awake () {
		Controlle = this;
	}
	
	/// <summary>
	/// Places the double colour effect on the cell at scale zero, then IECCEffect takes over one
	/// second later.
	/// </summary>
	public void CCEffect(int row,int col){
		GameObject candy2c = Instantiate(Candy2cPrefab)as GameObject;
		candy2c.transform.SetParent(CandyParent.transform, false);
		candy2c.transform.localScale = new Vector2(0,0);	
		candy2c.transform.localPosition = Ulti.GetPositionByRowCol(row,col);
		StartCoroutine(IECCEffect(row,col,candy2c));
	}
	/// <summary>
	/// After one second the effect object is handed to the origin piece's ColorDouble animation and
	/// Play_Long starts, so a piece must still be at (row, col) by then.
	/// </summary>
	IEnumerator IECCEffect(int row,int col,GameObject candy2c){
		yield return new WaitForSeconds(1.0f);
		CandySpawner.spawn.CandyObjArray[row,col].candyObjAnim.ColorDouble(candy2c);
		candy2c.transform.Find("Candy2C").GetComponent<Animator>().SetTrigger("Play_Long");
	
	}
	
	/// <summary>
	/// Clears an expanding square around (row, col) in ten passes, num 0 to 9, so every cell within
	/// 9 rows and 9 columns is reached, and adds the scores of all passes into one bubble. Pass num
	/// covers a square 2*num+1 cells wide, 3x3 at num 1 and 5x5 at num 2. The passes overlap, so
	/// CheckRemove decides whether a piece handled in an earlier pass is taken again. The bubble
	/// colour is read from the origin piece, which must still be in the grid.
	/// </summary>
	public IEnumerator PDestroyCC(int row,int col,bool islaying){
		// Records a usecai challenge entry with 2 as its second argument; PDestroyC passes 1.
		DataManager.Instance.SetChallenge("usecai", 2, false, 0);
		int num = 0;
		int iScore_PDestroyCC = 0;
		while(num<=9){
			int _iScore_PDestroyCC = _PDestroyCC(row,col,num,islaying);
			iScore_PDestroyCC += _iScore_PDestroyCC;
			num++;
		}
		CandyObj obj = CandySpawner.spawn.CandyObjArray[row,col];
		EffectSpawner.spawn.CreateScoreBubble(row,col,iScore_PDestroyCC,obj.candy.CandyType);
		yield return new WaitForSeconds(0.1f);
	}
	
	/// <summary>
	/// One pass of PDestroyCC, which never takes the origin cell itself. RemoveIndex is num*3, so a
	/// piece taken in pass 2 gets 6. Returns iCandyBase for each piece actually destroyed, so 4
	/// destroyed pieces give 4*iCandyBase.
	/// </summary>
	public int _PDestroyCC(int m_row,int m_col,int num,bool islaying){
		List<CandyObj> RemoveObj = new List<CandyObj>();
		for (int x=0; x<LevelManager.Instance.GribVisibleSize.height;x++){
			for (int y=0; y<LevelManager.Instance.GribVisibleSize.width;y++){
				// Square test, |x-m_row| <= num and |y-m_col| <= num, applied while the loops walk
				// the whole visible grid.
				if(x>=m_row-num && x<=m_row+num && y>=m_col-num && y<=m_col+num){
					if(CheckRemove(x,y)){
						if(m_row==x&&m_col==y)continue;
						CandySpawner.spawn.CandyObjArray[x,y].candy.RemoveIndex = num*3;
						RemoveObj.Add(CandySpawner.spawn.CandyObjArray[x,y]);
						// Each taken piece is tested on its own with isCanLaying, unlike the line
						// clears where the first refusal ends the marking.
						if(islaying){
							if(isCanLaying(x,y)){
								CandySpawner.spawn.CandyObjArray[x,y].candy.islaying = true;
							}		
						}
						
					}
				}
			}
		}
		int iScore = 0;
		for(int i=0;i<RemoveObj.Count;i++){
			CandyObj obj  =RemoveObj[i];
			// Any power on a taken piece is reset to NONE before the destroy test, including
			// pieces that then stay in the grid.
			if(obj.candy.skillType!=SkillType.NONE)obj.candy.skillType = SkillType.NONE;
			// Only unprotected pieces in State NONE are destroyed and scored; the rest keep the
			// RemoveIndex set above.
			if(obj.candy.isProtect==false && obj.candy.State==CandyState.NONE){
				obj.candy.isSkillRemove=true;
				obj.Destroy();
				iScore += CalcScore.Instance.iCandyBase;
			}
		}
		return iScore;
	}
	
	/// <summary>
	/// Counterpart of CCEffect for the 2x2 power. The effect is offset from the (row, col) position
	/// by half of DataManager.CandySzie, +x and −y. One second later IEQPEffect runs QPDouble and
	/// Play_Long and schedules the skill_c_big sound 0.3 s after that.
	/// </summary>
	public void QPEffect(int row,int col){
		GameObject candy2c = Instantiate(Candy2cPrefab)as GameObject;
		candy2c.transform.SetParent(CandyParent.transform, false);
		candy2c.transform.localScale = new Vector2(0,0);
		float candySize = DataManager.CandySzie/2f;
		Vector2 v = Ulti.GetPositionByRowCol(row,col);
		candy2c.transform.localPosition = v+new Vector2(candySize,-candySize);
		StartCoroutine(IEQPEffect(row,col,candy2c));
	}
	IEnumerator IEQPEffect(int row,int col,GameObject candy2c){
		yield return new WaitForSeconds(1.0f);
		CandySpawner.spawn.CandyObjArray[row,col].candyObjAnim.QPDouble(candy2c);
		candy2c.transform.Find("Candy2C").GetComponent<Animator>().SetTrigger("Play_Long");
		StartCoroutine(SoundController.Sound.DelayedPlay("skill_c_big", 0.3f));
	}
	
	/// <summary>
	/// Runs ten _PDestroyQP passes, num 0 to 9, and shows their summed score in one bubble. It then
	/// despawns the four cells of the 2x2 block, (row, col), (row, col+1), (row-1, col) and (row-1,
	/// col+1), and sets them to null in the grid. These indices require row &gt;= 1 and col+1
	/// inside the array's column range.
	/// </summary>
	public IEnumerator PDestroyQP(int row,int col,bool islaying){
		int num = 0;
		int iScore_PDestroyCC = 0;
		while(num<=9){
			int _iScore_PDestroyCC = _PDestroyQP(row,col,num,islaying);
			iScore_PDestroyCC += _iScore_PDestroyCC;
			num++;
		}
		CandyObj obj = CandySpawner.spawn.CandyObjArray[row,col];
		EffectSpawner.spawn.CreateScoreBubble(row,col,iScore_PDestroyCC,obj.candy.CandyType);
		if(CandySpawner.spawn.CandyObjArray[row,col]) {
			CandySpawner.spawn.CandyObjArray[row,col].DespawnCandy();
			CandySpawner.spawn.CandyObjArray[row,col] = null;
		}
		if(CandySpawner.spawn.CandyObjArray[row,col+1]) {
			CandySpawner.spawn.CandyObjArray[row,col+1].DespawnCandy();
			CandySpawner.spawn.CandyObjArray[row,col+1] = null;
		}
		if(CandySpawner.spawn.CandyObjArray[row-1,col]) {
			CandySpawner.spawn.CandyObjArray[row-1,col].DespawnCandy();
			CandySpawner.spawn.CandyObjArray[row-1,col] = null;
		}
		if(CandySpawner.spawn.CandyObjArray[row-1,col+1]) {
			CandySpawner.spawn.CandyObjArray[row-1,col+1].DespawnCandy();
			CandySpawner.spawn.CandyObjArray[row-1,col+1] = null;
		}
		yield return new WaitForSeconds(0.1f);
	}
	
	/// <summary>
	/// One pass of PDestroyQP over a square stretched to fit the 2x2 block: rows m_row-num-1 to
	/// m_row+num and columns m_col-num to m_col+num+1. At num 0 that is exactly the block, rows
	/// m_row-1..m_row and columns m_col..m_col+1, and at num 1 it is 4x4. Only (m_row, m_col) is
	/// skipped, so the block's other three pieces can be destroyed here before PDestroyQP despawns
	/// their cells.
	/// </summary>
	public int _PDestroyQP(int m_row,int m_col,int num,bool islaying){
		List<CandyObj> RemoveObj = new List<CandyObj>();
		for (int x=0; x<LevelManager.Instance.GribVisibleSize.height;x++){
			for (int y=0; y<LevelManager.Instance.GribVisibleSize.width;y++){
				if(x>=m_row-num-1 && x<=m_row+num && y>=m_col-num && y<=m_col+num+1){
					if(CheckRemove(x,y)){
						if(m_row==x&&m_col==y)continue;
						CandySpawner.spawn.CandyObjArray[x,y].candy.RemoveIndex = num*3;
						RemoveObj.Add(CandySpawner.spawn.CandyObjArray[x,y]);
						
						if(islaying){
							if(isCanLaying(x,y)){
								CandySpawner.spawn.CandyObjArray[x,y].candy.islaying = true;
							}
						}
					}
				}
			}
		}
		int iScore = 0;
		for(int i=0;i<RemoveObj.Count;i++){
			CandyObj obj  =RemoveObj[i];
			if(obj.candy.skillType!=SkillType.NONE)obj.candy.skillType = SkillType.NONE;
			if(obj.candy.isProtect==false && obj.candy.State==CandyState.NONE){
				obj.candy.isSkillRemove=true;
				obj.Destroy();
				iScore += CalcScore.Instance.iCandyBase;
			} else {
				// A piece that was taken but not destroyed has its RemoveIndex put back to 0.
				obj.candy.RemoveIndex = 0;
			}
		}
		return iScore;
	}
	
	/// <summary>
	/// Clears the four orthogonal neighbours of (_x, _y) and skips cells outside the visible grid.
	/// RemoveIndex counts the taken pieces in scan order (up, left, right, down), so with all four
	/// removable they get 1, 2, 3 and 4. This clear computes no score.
	/// </summary>
	public void PDestroyCL(int _x,int _y,int _candyType,bool islaying){
		int candtype = 0;
		if(_candyType == -1){
			candtype = CandySpawner.spawn.CandyObjArray[_x,_y].candy.CandyType;
		}else {
			candtype = _candyType;
		}
		int RemoveIndex = 0;
		List<CandyObj> RCandy = new  List<CandyObj>();
		for(int x = _x-1;x<=_x+1;x++){
			for(int y = _y-1;y<=_y+1;y++){	
				if(y>=LevelManager.Instance.GribVisibleSize.width)continue;
				if(x>=LevelManager.Instance.GribVisibleSize.height)continue;
				if(y<0)continue;
				if(x<0)continue;
				if(_y==y && _x==x)continue;
				// Of the 3x3 block only cells sharing the row or the column remain, which is the
				// plus shape without its centre.
				if(x==_x || y==_y){
					// State is compared with the literal 0, which C# converts to whichever
					// CandyState member has the value zero.
					if(CheckRemove(x,y) && CandySpawner.spawn.CandyObjArray[x,y].candy.State==0){
						RemoveIndex ++;
						CandySpawner.spawn.CandyObjArray[x,y].candy.RemoveIndex = RemoveIndex;
						RCandy.Add(CandySpawner.spawn.CandyObjArray[x,y]);
						if(islaying){
							if(isCanLaying(x,y)){
								CandySpawner.spawn.CandyObjArray[x,y].candy.islaying = true;
							}		
						}
					}
				}
			}
		}
		for(int i=0;i<RCandy.Count;i++){
			CandyObj obj  = RCandy[i];
			// A C_SKILL piece hit by this clear takes the triggering colour as its CandyType
			// before Destroy.
			if(obj.candy.skillType==SkillType.C_SKILL)obj.candy.CandyType = candtype;
			if(obj.candy.isProtect==false && obj.candy.State==CandyState.NONE){
				obj.candy.isSkillRemove=true;
				obj.Destroy();
			} else {
				obj.candy.RemoveIndex = 0;
			}
		}
	}
	
	/// <summary>
	/// Clears column y outward from row _x, first upward to row 0, then downward to the last
	/// visible row. The origin piece is destroyed first unless it carries a power, and it is not
	/// scored. isPlayEffect controls only the vertical impulse and showscore only the bubble; the
	/// three-column effects pass false for the impulse and show a bubble for just one column.
	/// </summary>
	public void PDestroyCollumn(int _x,int y,int _candyType,bool isPlayEffect,bool islaying,bool showscore){
		SoundController.Sound.play("line_blast", 300);
		if(isPlayEffect)EffectSpawner.spawn.playImpulse(_x,y,"v");
		int candtype = 0;
		if(_candyType == -1){
			candtype = CandySpawner.spawn.CandyObjArray[_x,y].candy.CandyType;
		}else {
			candtype = _candyType;
		}
		// With islaying the origin is marked whatever isCanLaying would say.
		if(islaying && CandySpawner.spawn.CandyObjArray[_x,y]){
			CandySpawner.spawn.CandyObjArray[_x,y].candy.islaying = true;
			
		}
		List<CandyObj> CandyL = new  List<CandyObj>();
		if(CandySpawner.spawn.CandyObjArray[_x,y] && CandySpawner.spawn.CandyObjArray[_x,y].candy.skillType==SkillType.NONE){
			CandySpawner.spawn.CandyObjArray[_x,y].Destroy();
		}
		// Laying marks form a chain along each arm: a piece is marked while mislaying is true,
		// then mislaying becomes that piece's isCanLaying. With pieces at distances 1, 2 and 3 and
		// isCanLaying false at 2, pieces 1 and 2 are marked and 3 is not.
		bool mislaying = islaying;
		// RemoveIndex counts only taken pieces going away from the origin, so empty or refused
		// cells do not raise it.
		int RemoveIndex = 0;
		for(int x = _x-1;x>=0;x--){
			if(x<0)continue;
			if(CheckRemove(x,y)){
				RemoveIndex ++;
				CandySpawner.spawn.CandyObjArray[x,y].candy.RemoveIndex = RemoveIndex;
				CandyL.Add(CandySpawner.spawn.CandyObjArray[x,y]);
				if(mislaying){
					mislaying = isCanLaying(x,y);
					CandySpawner.spawn.CandyObjArray[x,y].candy.islaying = true;
				}
				// A piece whose dDataGameObj specialtype parses to 400 is still taken, but the arm
				// stops behind it; an empty specialtype skips the parse.
				if(Singleton<DataManager>.Instance.dDataGameObj[CandySpawner.spawn.CandyObjArray[x,y].candy.Key]["specialtype"]!=string.Empty){
					int specialint = int.Parse(Singleton<DataManager>.Instance.dDataGameObj[CandySpawner.spawn.CandyObjArray[x,y].candy.Key]["specialtype"]);
					if(specialint==400)break;
				}
			} else {
				// A refused cell does not end the arm; the only effect there is that a bgdj1,
				// bgdj2 or bgdj3 top object is removed through RemoveTopBySuo.
				if(TopSpawner.spawn.TopObjArray[x,y]){
					TopObj top1 = TopSpawner.spawn.TopObjArray[x,y];
					if(top1.top.Key=="bgdj1" ||top1.top.Key=="bgdj2"||top1.top.Key=="bgdj3"){
						top1.RemoveTopBySuo();
					}
				}
			}
		}
		
		// Downward arm, with its own laying chain and RemoveIndex starting again at 1.
		mislaying = islaying;
		RemoveIndex = 0;
		for(int x = _x+1;x<LevelManager.Instance.GribVisibleSize.height;x++){
			if(x==LevelManager.Instance.GribVisibleSize.height)continue;
			if(CheckRemove(x,y)){
				RemoveIndex++;
				CandySpawner.spawn.CandyObjArray[x,y].candy.RemoveIndex = RemoveIndex;
				CandyL.Add(CandySpawner.spawn.CandyObjArray[x,y]);
				if(mislaying){
					mislaying = isCanLaying(x,y);
					CandySpawner.spawn.CandyObjArray[x,y].candy.islaying = true;
				}
				if(Singleton<DataManager>.Instance.dDataGameObj[CandySpawner.spawn.CandyObjArray[x,y].candy.Key]["specialtype"]!=string.Empty){
					int specialint = int.Parse(Singleton<DataManager>.Instance.dDataGameObj[CandySpawner.spawn.CandyObjArray[x,y].candy.Key]["specialtype"]);
					if(specialint==400)break;
				}
			} else {
				if(TopSpawner.spawn.TopObjArray[x,y]){
					TopObj top1 = TopSpawner.spawn.TopObjArray[x,y];
					if(top1.top.Key=="bgdj1" ||top1.top.Key=="bgdj2"||top1.top.Key=="bgdj3"){
						top1.RemoveTopBySuo();
					}
				}
			}
		}
		int iScore = 0;
		for(int i=0;i<CandyL.Count;i++){
			CandyObj obj  = CandyL[i];
			if(obj.candy.skillType==SkillType.C_SKILL)obj.candy.CandyType = candtype;
			// State is set to NONE here rather than tested, so any taken unprotected piece is
			// destroyed, tagged with removeBySkillKey from getKeyByTyep and scored
			// iSkillKillCandy.
			if(obj.candy.isProtect==false ){
				obj.candy.State=CandyState.NONE;
				obj.candy.isSkillRemove=true;
				obj.removeBySkillKey = getKeyByTyep(candtype);
				obj.Destroy();
				iScore += CalcScore.Instance.iSkillKillCandy;
			} else {
				obj.candy.RemoveIndex = 0;
			}
		}
		// The bubble sits on the origin cell and shows the score for this column only.
		if(showscore)EffectSpawner.spawn.CreateScoreBubble(_x,y,iScore,candtype);
		
	}
	
	/// <summary>
	/// Same algorithm as PDestroyCollumn, run along row x. The left arm walks columns _y-1 down to
	/// 0 and the right arm _y+1 up to the last visible column. Each arm has its own laying chain
	/// and RemoveIndex count and stops after a specialtype 400 piece. When isPlayEffect is set it
	/// plays the horizontal impulse.
	/// </summary>
	public void PDestroyRow(int x,int _y,int _candyType,bool isPlayEffect,bool islaying,bool showscore){
		SoundController.Sound.play("line_blast", 300);
		if(isPlayEffect)EffectSpawner.spawn.playImpulse(x,_y,"h");
		int candtype = 0;
		if(_candyType == -1){
			candtype = CandySpawner.spawn.CandyObjArray[x,_y].candy.CandyType;
		}else {
			candtype = _candyType;
		}
		List<CandyObj> CandyL = new  List<CandyObj>();
		if(islaying && CandySpawner.spawn.CandyObjArray[x,_y]){
			CandySpawner.spawn.CandyObjArray[x,_y].candy.islaying = true;
			
		}
		if(CandySpawner.spawn.CandyObjArray[x,_y]  && CandySpawner.spawn.CandyObjArray[x,_y].candy.skillType==SkillType.NONE){
			CandySpawner.spawn.CandyObjArray[x,_y].Destroy();
		}
		bool mislaying = islaying;
		int RemoveIndex = 0;
		for(int y = _y-1;y>=0;y--){
			if(y<0)continue;
			if(CheckRemove(x,y)){
				RemoveIndex ++;
				CandySpawner.spawn.CandyObjArray[x,y].candy.RemoveIndex = RemoveIndex;
				CandyL.Add(CandySpawner.spawn.CandyObjArray[x,y]);
				if(mislaying){
					mislaying = isCanLaying(x,y);
					CandySpawner.spawn.CandyObjArray[x,y].candy.islaying = true;
				}
				if(Singleton<DataManager>.Instance.dDataGameObj[CandySpawner.spawn.CandyObjArray[x,y].candy.Key]["specialtype"]!=string.Empty){
					int specialint = int.Parse(Singleton<DataManager>.Instance.dDataGameObj[CandySpawner.spawn.CandyObjArray[x,y].candy.Key]["specialtype"]);
					if(specialint==400)break;
				}
			} else {
				if(TopSpawner.spawn.TopObjArray[x,y]){
					TopObj top1 = TopSpawner.spawn.TopObjArray[x,y];
					if(top1.top.Key=="bgdj1" ||top1.top.Key=="bgdj2"||top1.top.Key=="bgdj3"){
						top1.RemoveTopBySuo();
					}
				}
			}
		}
		
		mislaying = islaying;
		RemoveIndex = 0;
		for(int y = _y+1;y<LevelManager.Instance.GribVisibleSize.width;y++){
			if(y==LevelManager.Instance.GribVisibleSize.width)continue;
			if(CheckRemove(x,y)){
				RemoveIndex++;
				CandySpawner.spawn.CandyObjArray[x,y].candy.RemoveIndex = RemoveIndex;
				CandyL.Add(CandySpawner.spawn.CandyObjArray[x,y]);
				if(mislaying){
					mislaying = isCanLaying(x,y);
					CandySpawner.spawn.CandyObjArray[x,y].candy.islaying = true;
				}
				if(Singleton<DataManager>.Instance.dDataGameObj[CandySpawner.spawn.CandyObjArray[x,y].candy.Key]["specialtype"]!=string.Empty){
					int specialint = int.Parse(Singleton<DataManager>.Instance.dDataGameObj[CandySpawner.spawn.CandyObjArray[x,y].candy.Key]["specialtype"]);
					if(specialint==400)break;
				}
			} else {
				if(TopSpawner.spawn.TopObjArray[x,y]){
					TopObj top1 = TopSpawner.spawn.TopObjArray[x,y];
					if(top1.top.Key=="bgdj1" ||top1.top.Key=="bgdj2"||top1.top.Key=="bgdj3"){
						top1.RemoveTopBySuo();
					}
				}
			}
		}
		int iScore = 0;
		for(int i=0;i<CandyL.Count;i++){
			CandyObj obj  = CandyL[i];
			if(obj.candy.skillType==SkillType.C_SKILL)obj.candy.CandyType = candtype;
			if(obj.candy.isProtect==false ){
				obj.candy.State=CandyState.NONE;
				obj.candy.isSkillRemove=true;
				obj.removeBySkillKey = getKeyByTyep(candtype);
				obj.Destroy();
				iScore += CalcScore.Instance.iSkillKillCandy;
			} else {
				obj.candy.RemoveIndex = 0;
			}
		}
		if(showscore)EffectSpawner.spawn.CreateScoreBubble(x,_y,iScore,candtype);
	}
	
	
	/// <summary>
	/// Variant of isCanLaying that requires a barrier with key PDB under the cell instead of
	/// checking the top object; types above 6 are refused the same way.
	/// </summary>
	public bool isCanLaying1(int x,int y){
		if(CandySpawner.spawn.CandyObjArray[x,y].candy.CandyType>6)return false;
		if(GribSpawner.spawn.BarrierArray[x,y] == null)return false;
		if(GribSpawner.spawn.BarrierArray[x,y].barrier.Key!="PDB")return false;
		return true;
	}
	/// <summary>
	/// A piece may be marked islaying only if its CandyType is 6 or less and the cell has no top
	/// object, or one whose dDataGameTop downremove is Y. The piece is read without a null test,
	/// and every call here is on a cell CheckRemove has accepted.
	/// </summary>
	public bool isCanLaying(int x,int y){
		if(CandySpawner.spawn.CandyObjArray[x,y].candy.CandyType>6)return false;
		if(TopSpawner.spawn.TopObjArray[x,y] && Singleton<DataManager>.Instance.dDataGameTop[TopSpawner.spawn.TopObjArray[x,y].top.Key]["downremove"]!="Y"){
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Maps colours 1 to 6 to the keys A to F; any other value, such as 0 or 7, falls back to A.
	/// </summary>
	public string getKeyByTyep(int type){
		if(type==1)return "A";
		if(type==2)return "B";
		if(type==3)return "C";
		if(type==4)return "D";
		if(type==5)return "E";
		if(type==6)return "F";
		return "A";
	}
	
	/// <summary>
	/// Clears both diagonals through (m_row, m_col) as four quadrant scans: up-left, up-right,
	/// down-left and down-right. In each, RemoveIndex is the row distance from the origin and rises
	/// once per row even when that row has no piece on the diagonal. From (4, 4) the up-left scan
	/// visits (3, 3), (2, 2), (1, 1) and (0, 0) with indices 1 to 4. Each quadrant keeps its own
	/// laying chain, and only unprotected pieces in State NONE are destroyed and scored.
	/// </summary>
	public void PDestroyT(int m_row,int m_col,int _candyType,bool islaying = false,bool showscore = true){
		int candyType = 0;
		if(_candyType == -1){
			candyType = CandySpawner.spawn.CandyObjArray[m_row,m_col].candy.CandyType;
		}else {
			candyType = _candyType;
		}
		
		bool mislaying = islaying;
		EffectSpawner.spawn.playImpulse(m_row,m_col,"x");
		List<CandyObj> RemoveObj = new List<CandyObj>();
		int RemoveIndex = 0;
		for(int x = m_row-1; x>=0; x--) {
			if(x<0)continue;
			RemoveIndex++;
			// Only cells with equal row and column distance qualify, so each row gives at most one
			// cell per side.
			for(int y = 0; y < m_col; y++) {
				if(Math.Abs(m_row-x)==Math.Abs(m_col-y) &&x!=m_row && y!=m_col) {
					if(CheckRemove(x,y) && CandySpawner.spawn.CandyObjArray[x,y].candy.State==CandyState.NONE) {
						
						CandySpawner.spawn.CandyObjArray[x,y].candy.RemoveIndex = RemoveIndex;
						RemoveObj.Add(CandySpawner.spawn.CandyObjArray[x,y]);
						if(mislaying){
							mislaying = isCanLaying(x,y);
							CandySpawner.spawn.CandyObjArray[x,y].candy.islaying = true;
						}
						if(Singleton<DataManager>.Instance.dDataGameObj[CandySpawner.spawn.CandyObjArray[x,y].candy.Key]["specialtype"]!=string.Empty){
							int specialint = int.Parse(Singleton<DataManager>.Instance.dDataGameObj[CandySpawner.spawn.CandyObjArray[x,y].candy.Key]["specialtype"]);
							if(specialint==400)
							{
								// Setting x to -1 before break also ends the outer loop, so a
								// specialtype 400 piece closes this whole quadrant once it has
								// been taken.
								x=-1;
								break;
							}
						}
					} else {
						if(TopSpawner.spawn.TopObjArray[x,y]){
						TopObj top1 = TopSpawner.spawn.TopObjArray[x,y];
						if(top1.top.Key=="bgdj1" ||top1.top.Key=="bgdj2"||top1.top.Key=="bgdj3"){
							top1.RemoveTopBySuo();
						}
						}
					}
				}
			}
		}
		mislaying = islaying;
		RemoveIndex = 0;
		for(int x = m_row-1; x>=0; x--) {
			if(x<0)continue;
			RemoveIndex++;
			for(int y = m_col; y<LevelManager.Instance.GribVisibleSize.width; y++) {
				if(Math.Abs(m_row-x)==Math.Abs(m_col-y) &&x!=m_row && y!=m_col) {
					if(CheckRemove(x,y) && CandySpawner.spawn.CandyObjArray[x,y].candy.State==CandyState.NONE) {
						CandySpawner.spawn.CandyObjArray[x,y].candy.RemoveIndex = RemoveIndex;
						RemoveObj.Add(CandySpawner.spawn.CandyObjArray[x,y]);
						if(mislaying){
							mislaying = isCanLaying(x,y);
							CandySpawner.spawn.CandyObjArray[x,y].candy.islaying = true;
						}
						if(Singleton<DataManager>.Instance.dDataGameObj[CandySpawner.spawn.CandyObjArray[x,y].candy.Key]["specialtype"]!=string.Empty){
							int specialint = int.Parse(Singleton<DataManager>.Instance.dDataGameObj[CandySpawner.spawn.CandyObjArray[x,y].candy.Key]["specialtype"]);
							if(specialint==400)
							{
								x=-1;
								break;
							}
						}
					} else {
						if(TopSpawner.spawn.TopObjArray[x,y]){
						TopObj top1 = TopSpawner.spawn.TopObjArray[x,y];
						if(top1.top.Key=="bgdj1" ||top1.top.Key=="bgdj2"||top1.top.Key=="bgdj3"){
							top1.RemoveTopBySuo();
						}
						}
					}
				}
			}
		}
		mislaying = islaying;
		RemoveIndex = 0;
		for(int x = m_row+1; x<LevelManager.Instance.GribVisibleSize.height; x++) {
			if(x==LevelManager.Instance.GribVisibleSize.height)continue;
			RemoveIndex++;
			for(int y = 0; y<m_col; y++) {
				if(Math.Abs(m_row-x)==Math.Abs(m_col-y) &&x!=m_row && y!=m_col) {
					// In the lower quadrants any piece CheckRemove accepts is collected, and the
					// State NONE test is left to the destroy loop.
					if(CheckRemove(x,y)) {
						CandySpawner.spawn.CandyObjArray[x,y].candy.RemoveIndex = RemoveIndex;
						RemoveObj.Add(CandySpawner.spawn.CandyObjArray[x,y]);
						if(mislaying){
							mislaying = isCanLaying(x,y);
							CandySpawner.spawn.CandyObjArray[x,y].candy.islaying = true;
						}
						if(Singleton<DataManager>.Instance.dDataGameObj[CandySpawner.spawn.CandyObjArray[x,y].candy.Key]["specialtype"]!=string.Empty){
							int specialint = int.Parse(Singleton<DataManager>.Instance.dDataGameObj[CandySpawner.spawn.CandyObjArray[x,y].candy.Key]["specialtype"]);
							if(specialint==400)
							{
								// Here the outer loop is ended by setting x to the grid height.
								x=LevelManager.Instance.GribVisibleSize.height;
								break;
							}
						}
					} else {
						if(TopSpawner.spawn.TopObjArray[x,y]){
						TopObj top1 = TopSpawner.spawn.TopObjArray[x,y];
						if(top1.top.Key=="bgdj1" ||top1.top.Key=="bgdj2"||top1.top.Key=="bgdj3"){
							top1.RemoveTopBySuo();
						}
						}
					}
				}
			}
		}
		mislaying = islaying;
		RemoveIndex = 0;
		for(int x = m_row+1; x<LevelManager.Instance.GribVisibleSize.height; x++) {
			if(x==LevelManager.Instance.GribVisibleSize.height)continue;
			RemoveIndex++;
			for(int y = m_col; y<LevelManager.Instance.GribVisibleSize.width; y++) {
				if(Math.Abs(m_row-x)==Math.Abs(m_col-y) &&x!=m_row && y!=m_col) {
					if(CheckRemove(x,y)) {
						CandySpawner.spawn.CandyObjArray[x,y].candy.RemoveIndex = RemoveIndex;
						RemoveObj.Add(CandySpawner.spawn.CandyObjArray[x,y]);
						if(mislaying){
							mislaying = isCanLaying(x,y);
							CandySpawner.spawn.CandyObjArray[x,y].candy.islaying = true;
						}
						if(Singleton<DataManager>.Instance.dDataGameObj[CandySpawner.spawn.CandyObjArray[x,y].candy.Key]["specialtype"]!=string.Empty){
							int specialint = int.Parse(Singleton<DataManager>.Instance.dDataGameObj[CandySpawner.spawn.CandyObjArray[x,y].candy.Key]["specialtype"]);
							if(specialint==400)
							{
								x=LevelManager.Instance.GribVisibleSize.height;
								break;
							}
						}
					} else {
						if(TopSpawner.spawn.TopObjArray[x,y]){
						TopObj top1 = TopSpawner.spawn.TopObjArray[x,y];
						if(top1.top.Key=="bgdj1" ||top1.top.Key=="bgdj2"||top1.top.Key=="bgdj3"){
							top1.RemoveTopBySuo();
						}
						}
					}
				}
			}
		}
		int iScore = 0;
		for(int i=0;i<RemoveObj.Count;i++){
			CandyObj obj  =RemoveObj[i];
			if(obj.candy.skillType==SkillType.C_SKILL)obj.candy.CandyType = candyType;
			if(obj.candy.isProtect==false && obj.candy.State==CandyState.NONE){
				obj.candy.isSkillRemove=true;
				obj.removeBySkillKey = getKeyByTyep(candyType);
				obj.Destroy();
				iScore += CalcScore.Instance.iSkillKillCandy;
			} else {
				obj.candy.RemoveIndex = 0;
			}
		}
		if(showscore)EffectSpawner.spawn.CreateScoreBubble(m_row,m_col,iScore,candyType);
	}
	
	/// <summary>
	/// Clears the four diagonal neighbours of (m_row, m_col) and skips cells outside the visible
	/// grid. RemoveIndex counts the taken pieces in the order (m_row-1, m_col-1), (m_row-1,
	/// m_col+1), (m_row+1, m_col-1), (m_row+1, m_col+1). Laying is decided per piece rather than as
	/// a chain, and a bubble is always shown.
	/// </summary>
	public void PDestroySmallX(int m_row,int m_col,int _candyType,bool islaying){
		int candtype = 0;
		if(_candyType == -1){
			candtype = CandySpawner.spawn.CandyObjArray[m_row,m_col].candy.CandyType;
		}else {
			candtype = _candyType;
		}
		bool mislaying = islaying;
		List<CandyObj> RemoveObj = new List<CandyObj>();
		int RemoveIndex = 0;
		for(int x = m_row-1; x<=m_row+1; x++) {
			for(int y = m_col-1; y<=m_col+1; y++) {
				if(x<0 || y<0) continue;
				if(x>=LevelManager.Instance.GribVisibleSize.height || y>=LevelManager.Instance.GribVisibleSize.width) continue;
				if(Math.Abs(m_row-x)==Math.Abs(m_col-y) && x!=m_row && y!=m_col) {
					if(CheckRemove(x,y)) {
						RemoveIndex++;
						CandySpawner.spawn.CandyObjArray[x,y].candy.RemoveIndex = RemoveIndex;
						RemoveObj.Add(CandySpawner.spawn.CandyObjArray[x,y]);
						if(islaying){
							if(isCanLaying(x,y)){
								CandySpawner.spawn.CandyObjArray[x,y].candy.islaying = true;
							}
						}
					}
				}
			}
		}
		
		mislaying = islaying;
		int iScore = 0;
		for(int i=0; i<RemoveObj.Count; i++) {
			CandyObj obj = RemoveObj[i];
			if(obj.candy.skillType==SkillType.C_SKILL)obj.candy.CandyType = candtype;
			if(obj.candy.isProtect==false && obj.candy.State==CandyState.NONE) {
				obj.candy.isSkillRemove=true;
				obj.Destroy();
				iScore += CalcScore.Instance.iSkillKillCandy;
			}
		}
		EffectSpawner.spawn.CreateScoreBubble(m_row,m_col,iScore,candtype);
	}
	
	
	/// <summary>
	/// Colour-bomb sequence for colour type. It shows the Candy2C effect on the origin for 1.6 s,
	/// then runs ten _PDestroyCEff passes that fly balls to matching pieces. After 1.2 s it clears
	/// matches within 9 cells with _PDestroyC and finally strips the origin's power and destroys
	/// it. The grid can change during the yields, so _PDestroyCEff2 and _PDestroyC test each cell's
	/// colour again when they run.
	/// </summary>
	public IEnumerator PDestroyC(int row,int col,int type,SkillType skillType, bool islaying){
		DataManager.Instance.SetChallenge("usecai", 1, false, 0);
		GameObject candy2c = Instantiate(Candy2cPrefab)as GameObject;
		candy2c.transform.SetParent(CandyParent.transform, false);
		candy2c.transform.localPosition = Ulti.GetPositionByRowCol(row,col);
		CandySpawner.spawn.CandyObjArray[row,col].candyObjAnim.Color(candy2c);
		candy2c.transform.Find("Candy2C").GetComponent<Animator>().SetTrigger("Play");
		yield return new WaitForSeconds(1.6f);
		int num = 0;
		while(num<=9){
			// All ten passes start in the same frame; the wider passes arrive later only because
			// their tween time grows with num.
			_PDestroyCEff(row,col,num,type,skillType);
			num++;
		}
		yield return new WaitForSeconds(1.2f);
		_PDestroyC(row,col,9,type,skillType,islaying);
		if(CandySpawner.spawn.CandyObjArray[row,col]) {
			CandySpawner.spawn.CandyObjArray[row,col].candy.skillType = SkillType.NONE;
			CandySpawner.spawn.CandyObjArray[row,col].candy.isSkillRemove=true;
			CandySpawner.spawn.CandyObjArray[row,col].candy.State = CandyState.NONE;
			CandySpawner.spawn.CandyObjArray[row,col].Destroy();
		}
	}
	/// <summary>
	/// Launches one fly ball from the origin toward each matching piece in the num square.
	/// isSelectC marks a piece once it is targeted, so across the ten overlapping passes each piece
	/// gets a single ball, from the first pass that reaches it. Each tween lasts 0.5 + num*0.08
	/// seconds, 0.5 s at num 0 and 1.22 s at num 9, and the ball's scale grows from 0.5 to 1 over
	/// the same time.
	/// </summary>
	public void _PDestroyCEff(int m_row,int m_col,int num,int type,SkillType skillType = SkillType.NONE){
		List<CandyObj> RemoveObj = new List<CandyObj>();
		for (int x=0; x<LevelManager.Instance.GribVisibleSize.height;x++){
			for (int y=0; y<LevelManager.Instance.GribVisibleSize.width;y++){
				if(x>=m_row-num && x<=m_row+num && y>=m_col-num && y<=m_col+num){
					if(CheckRemove(x,y)){
						if(m_row==x&&m_col==y)continue;
						if(CandySpawner.spawn.CandyObjArray[x,y]!=null && CandySpawner.spawn.CandyObjArray[x,y].candy.CandyType==type && !CandySpawner.spawn.CandyObjArray[x,y].candy.isSelectC){	
							CandySpawner.spawn.CandyObjArray[x,y].candy.isSelectC = true;
							GameObject flyBall = Instantiate(caiqiu_flyball)as GameObject;
							flyBall.transform.SetParent(CandyParent.transform, false);
							flyBall.transform.localPosition = Ulti.GetPositionByRowCol(m_row,m_col);
							flyBall.transform.GetComponent<Animator>().SetTrigger("fly");
							// Local copies captured by the OnComplete closure.
							int _row = x;
							int _col = y;
							flyBall.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
							flyBall.transform.DOScale(1f,0.5f + num*0.08f).SetEase(Ease.InSine);
							flyBall.transform.DOLocalMove(Ulti.GetPositionByRowCol(x,y),0.5f + num*0.08f).SetEase(Ease.InSine).OnComplete(()=>{
								_PDestroyCEff2(_row,_col,type,flyBall,skillType);
							});
						}
						
					}
				}
			}
		}
	}
	/// <summary>
	/// Runs when a fly ball lands: the ball plays remove and is destroyed one second later. If the
	/// cell still holds a piece of the type, skillType may first turn it into a power: L_C_SKILL
	/// gives L_SKILL, T_C_SKILL gives T_SKILL and RANDOM_C_H_V_SKILL picks H or V. The piece is
	/// then flagged isSelectC, given RemoveIndex 1 and started on RemoveByC.
	/// </summary>
	public void _PDestroyCEff2(int row,int col,int type,GameObject obj,SkillType skillType = SkillType.NONE){
		obj.transform.GetComponent<Animator>().SetTrigger("remove");
		Destroy(obj, 1.0f);
		if(CandySpawner.spawn.CandyObjArray[row,col]!=null && CandySpawner.spawn.CandyObjArray[row,col].candy.CandyType==type){
			bool iseffect = true;
			if(TopSpawner.spawn.TopObjArray[row,col]){
				// A top object whose dDataGameTop iseffect is Y blocks only the power conversion,
				// not the RemoveByC step.
				if(Singleton<DataManager>.Instance.dDataGameTop[TopSpawner.spawn.TopObjArray[row,col].top.Key]["iseffect"]=="Y")
				{
					iseffect = false;
				}
			}
			if(CandySpawner.spawn.CandyObjArray[row,col].candy.skillType==SkillType.NONE && iseffect){
				if(skillType == SkillType.L_C_SKILL)CandySpawner.spawn.CandyObjArray[row,col].ChangeToSkill(SkillType.L_SKILL, false, false, true);
				else if(skillType == SkillType.T_C_SKILL)CandySpawner.spawn.CandyObjArray[row,col].ChangeToSkill(SkillType.T_SKILL, false, false, true);
				else if(skillType == SkillType.RANDOM_C_H_V_SKILL)
				{
					// The int overload of Random.Range excludes 10, so values 6 to 9 (4 of 9) give
					// H_SKILL and 1 to 5 (5 of 9) give V_SKILL.
					if(UnityEngine.Random.Range(1,10)>5)
					{
						CandySpawner.spawn.CandyObjArray[row,col].ChangeToSkill(SkillType.H_SKILL, false, false, true);
					}else{
						CandySpawner.spawn.CandyObjArray[row,col].ChangeToSkill(SkillType.V_SKILL, false, false, true);
					}
				}
			}
			// isChangToSkillByC is set for any skillType other than NONE, even when the piece
			// already had a power or a top blocked the conversion; _PDestroyC reads it to choose
			// the removal flags.
			if(skillType!=SkillType.NONE)CandySpawner.spawn.CandyObjArray[row,col].candy.isChangToSkillByC=true;
			CandySpawner.spawn.CandyObjArray[row,col].candy.isSelectC=true;
			CandySpawner.spawn.CandyObjArray[row,col].candy.RemoveIndex = 1;
			CandySpawner.spawn.CandyObjArray[row,col].candyObjAnim.RemoveByC();
		}
	}
	
	/// <summary>
	/// Final colour-bomb clear over one square of radius num around the origin, scanned from the
	/// bottom-right corner toward the top-left. Pieces of candytype are collected, and other pieces
	/// in range have isSelectC cleared. For each unprotected collected piece, one not converted by
	/// a fly ball gets isSkillRemove, plus isSkillRemoveC if it is a plain piece of type 6 or less.
	/// A converted piece only has isChangToSkillByC reset before Destroy.
	/// </summary>
	public void _PDestroyC(int m_row,int m_col,int num,int candytype,SkillType skillType, bool islaying){
		List<CandyObj> RemoveObj = new List<CandyObj>();
		for (int x=LevelManager.Instance.GribVisibleSize.height-1; x>=0;x--){
			for (int y=LevelManager.Instance.GribVisibleSize.width-1; y>=0;y--){
				if(x>=m_row-num && x<=m_row+num && y>=m_col-num && y<=m_col+num){
					if(CheckRemove(x,y)){
						if(m_row==x&&m_col==y)continue;
						if(CandySpawner.spawn.CandyObjArray[x,y]!=null && CandySpawner.spawn.CandyObjArray[x,y].candy.CandyType==candytype){
							CandySpawner.spawn.CandyObjArray[x,y].candy.RemoveIndex = 1;
							RemoveObj.Add(CandySpawner.spawn.CandyObjArray[x,y]);
							if(islaying){
								if(isCanLaying(x,y)){
									CandySpawner.spawn.CandyObjArray[x,y].candy.islaying = true;
								}		
							}
						}else if(CandySpawner.spawn.CandyObjArray[x,y]!=null) {
							CandySpawner.spawn.CandyObjArray[x,y].candy.isSelectC = false;
						}
						
					}
				}
			}
		}
		int iScore = 0;
		for(int i=0;i<RemoveObj.Count;i++){
			CandyObj obj  =RemoveObj[i];
			if(obj.candy.isProtect==false){
				obj.candy.isSelectC=false;
				if(obj.candy.isChangToSkillByC == false){
					obj.candy.isSkillRemove=true;
					if(obj.candy.skillType==SkillType.NONE && obj.candy.CandyType<=6) {
						obj.candy.isSkillRemoveC = true;
					}
				}else {
					obj.candy.isChangToSkillByC = false;
				}
				// Unless the triggering power is C_SKILL, RemoveIndex becomes twice the list
				// position, so in scan order the pieces get 0, 2, 4 and so on, replacing the 1 set
				// during collection.
				if(skillType!=SkillType.C_SKILL)obj.candy.RemoveIndex = i*2;
				
				obj.Destroy();
				iScore += CalcScore.Instance.iSkillKillCandy;
			}
		}
		EffectSpawner.spawn.CreateScoreBubble(m_row,m_col,iScore,candytype);
	}
	
	/// <summary>
	/// Area blast around (m_row, m_col). A first pass collects the 3x3 ring, and a second pass puts
	/// the cells of the 5x5 square not already in that list into an outer-ring list. A specialtype
	/// 400 piece ends only the current row of the area scan, because break leaves just the inner
	/// loop. With the whole area removable that gives at most 8 inner and 16 outer pieces.
	/// </summary>
	public void PDestroyL(int m_row,int m_col,int _candyType,bool islaying){
		int candyType = 0;
		if(_candyType == -1){
			candyType = CandySpawner.spawn.CandyObjArray[m_row,m_col].candy.CandyType;
		}else {
			candyType = _candyType;
		}
		EffectSpawner.spawn.playImpulse(m_row,m_col,"aoe");
		int num1 = 1;
		List<CandyObj> RemoveObj = new List<CandyObj>();
		// The inner ring uses one laying chain across its whole row-by-row scan, while the outer
		// ring decides laying per piece.
		bool mislaying = islaying;
		for(int x=0;x<LevelManager.Instance.GribVisibleSize.height;x++){
			for(int y=0;y<LevelManager.Instance.GribVisibleSize.width;y++){
				if(x>=m_row-num1 && x<=m_row+num1 && y>=m_col-num1 && y<=m_col+num1){
					if(CheckRemove(x,y)){	
						if(m_row==x&&m_col==y)continue;
							// No RemoveIndex is set on inner-ring pieces here.
							RemoveObj.Add(CandySpawner.spawn.CandyObjArray[x,y]);
							if(mislaying){
								mislaying = isCanLaying(x,y);
								CandySpawner.spawn.CandyObjArray[x,y].candy.islaying = true;
							}
						if(Singleton<DataManager>.Instance.dDataGameObj[CandySpawner.spawn.CandyObjArray[x,y].candy.Key]["specialtype"]!=string.Empty){
							int specialint = int.Parse(Singleton<DataManager>.Instance.dDataGameObj[CandySpawner.spawn.CandyObjArray[x,y].candy.Key]["specialtype"]);
							if(specialint==400)break;
						}
					} else {
						if(TopSpawner.spawn.TopObjArray[x,y]){
						TopObj top1 = TopSpawner.spawn.TopObjArray[x,y];
						if(top1.top.Key=="bgdj1" ||top1.top.Key=="bgdj2"||top1.top.Key=="bgdj3"){
							top1.RemoveTopBySuo();
						}
						}
					}
				}
			}
		}
		List<CandyObj> RemoveObj4 = new List<CandyObj>();
		num1 = 2;
		for(int x=0;x<LevelManager.Instance.GribVisibleSize.height;x++){
			for(int y=0;y<LevelManager.Instance.GribVisibleSize.width;y++){
				if(x>=m_row-num1 && x<=m_row+num1 && y>=m_col-num1 && y<=m_col+num1){
					if(CheckRemove(x,y)){	
						if(m_row==x&&m_col==y)continue;
						// Contains keeps inner-ring pieces out of the outer list.
						if(!RemoveObj.Contains(CandySpawner.spawn.CandyObjArray[x,y])){
							RemoveObj4.Add(CandySpawner.spawn.CandyObjArray[x,y]);
							if(islaying){
								if(isCanLaying(x,y)){
									CandySpawner.spawn.CandyObjArray[x,y].candy.islaying = true;
								}		
							}
							if(Singleton<DataManager>.Instance.dDataGameObj[CandySpawner.spawn.CandyObjArray[x,y].candy.Key]["specialtype"]!=string.Empty){
								int specialint = int.Parse(Singleton<DataManager>.Instance.dDataGameObj[CandySpawner.spawn.CandyObjArray[x,y].candy.Key]["specialtype"]);
								if(specialint==400)break;
							}
						}
					} else {
						if(TopSpawner.spawn.TopObjArray[x,y]){
						TopObj top1 = TopSpawner.spawn.TopObjArray[x,y];
						if(top1.top.Key=="bgdj1" ||top1.top.Key=="bgdj2"||top1.top.Key=="bgdj3"){
							top1.RemoveTopBySuo();
						}
						}
					}
				}
			}
		}
		DisposeCandiesL(m_row,m_col,candyType,RemoveObj,RemoveObj4);
	}
	/// <summary>
	/// Hands the outer ring to the origin piece's PlayBomb1 animation, and destroys and scores only
	/// the inner ring here, so the bubble counts inner pieces alone. The origin piece must still be
	/// in the grid for the animation call.
	/// </summary>
	private void DisposeCandiesL(int m_row,int m_col,int candytype,List<CandyObj> candiesL,List<CandyObj> candyRound){
		CandySpawner.spawn.CandyObjArray[m_row,m_col].candyObjAnim.PlayBomb1(Ulti.GetPositionByRowCol(m_row,m_col),candyRound);
		int iScore = 0;
		for(int i=0;i<candiesL.Count;i++){
			CandyObj obj  =candiesL[i];
			if(obj.candy.skillType==SkillType.C_SKILL)obj.candy.CandyType = candytype;
			if(obj.candy.isProtect==false && obj.candy.State == CandyState.NONE){
				obj.candy.isSkillRemove=true;
				obj.Destroy();
				iScore += CalcScore.Instance.iSkillKillCandy;
			}
		}
		
		EffectSpawner.spawn.CreateScoreBubble(m_row,m_col,iScore,candytype);
	}
	
	/// <summary>
	/// Holds the game in WAITREMOVE while the horizontal line sprite grows from scale 0 to 1.5 over
	/// 0.6 s, then clears three rows in _PDestroy3H. The sprite index is (_candyType - 1) * 2, so
	/// _candyType must be a colour of 1 or more; type 3 uses sprite 4.
	/// </summary>
	public void PDestroy3H(int m_row,int m_col,int _candyType = -1,bool mislaying = false){
		GameLogic.action.mGameState = GameState.WAITREMOVE;
		GameObject candy2x = Instantiate(Candy2xPrefab)as GameObject;
		candy2x.transform.SetParent(CandyParent.transform, false);
		candy2x.transform.localPosition = Ulti.GetPositionByRowCol(m_row,m_col);
		Sprite sp = GameController.Instance.IceSpriteSkill2[(_candyType-1)*2];
		candy2x.GetComponent<SpriteRenderer>().sprite = sp;
		candy2x.transform.localScale = new Vector2(0,0);
		candy2x.transform.DOScale(new Vector2(1.5f,1.5f),0.6f).SetEase(Ease.OutSine).OnComplete(()=>{
			_PDestroy3H(m_row,m_col,candy2x,_candyType,mislaying);
		});
	}
	/// <summary>
	/// Restores GameState NONE, then clears rows m_row-1, m_row and m_row+1 through PDestroyRow
	/// with the line impulse off. Only the first call shows a bubble, so the bubble at (m_row-1,
	/// m_col) carries that row's score alone.
	/// </summary>
	public void _PDestroy3H(int m_row,int m_col,GameObject obj,int _candyType = -1,bool mislaying = false){
		EffectSpawner.spawn.playImpulse(m_row,m_col,"b_h");
		GameLogic.action.mGameState = GameState.NONE;
		Controlle.PDestroyRow(m_row-1,m_col,_candyType,false,mislaying,true);
		Controlle.PDestroyRow(m_row,m_col,_candyType,false,mislaying,false);
		Controlle.PDestroyRow(m_row+1,m_col,_candyType,false,mislaying,false);
		Destroy(obj.gameObject);
	}
	
	
	/// <summary>
	/// Vertical counterpart: it uses the odd sprite index (_candyType - 1) * 2 + 1, so type 3 gives
	/// 5, and _PDestroy3V clears columns m_col-1, m_col and m_col+1.
	/// </summary>
	public void PDestroy3V(int m_row,int m_col,int _candyType,bool mislaying = false){
		GameLogic.action.mGameState = GameState.WAITREMOVE;
		GameObject candy2x = Instantiate(Candy2xPrefab)as GameObject;
		candy2x.transform.SetParent(
		CandyParent.transform, false);
		candy2x.transform.localPosition = Ulti.GetPositionByRowCol(m_row,m_col);
		Sprite sp = GameController.Instance.IceSpriteSkill2[(_candyType-1)*2+1];
		candy2x.GetComponent<SpriteRenderer>().sprite = sp;
		candy2x.transform.localScale = new Vector2(0,0);
		candy2x.transform.DOScale(new Vector2(1.5f,1.5f),0.6f).SetEase(Ease.OutSine).OnComplete(()=>{
			_PDestroy3V(m_row,m_col,candy2x,_candyType,mislaying);
		});
	}
	public void _PDestroy3V(int m_row,int m_col,GameObject obj,int _candyType,bool mislaying = false){
		EffectSpawner.spawn.playImpulse(m_row,m_col,"b_v");
		GameLogic.action.mGameState = GameState.NONE;
		Controlle.PDestroyCollumn(m_row,m_col-1,_candyType,false,mislaying,true);
		Controlle.PDestroyCollumn(m_row,m_col,_candyType,false,mislaying,false);
		Controlle.PDestroyCollumn(m_row,m_col+1,_candyType,false,mislaying,false);
		Destroy(obj.gameObject);
	}
	/// <summary>
	/// Runs the horizontal and vertical three-line clears one after the other. The horizontal
	/// sprite grows and three rows are cleared, then the vertical sprite grows on the same cell and
	/// three columns are cleared. WAITREMOVE set here is reset only in _PDestroy3VV, after both 0.6
	/// s tweens.
	/// </summary>
	public void PDestroy3HV(int m_row,int m_col,int _candyType,bool islaying = false){
		GameLogic.action.mGameState = GameState.WAITREMOVE;
		GameObject candy2x = Instantiate(Candy2xPrefab)as GameObject;
		candy2x.transform.SetParent(CandyParent.transform, false);
		candy2x.transform.localPosition = Ulti.GetPositionByRowCol(m_row,m_col);
		Sprite sp = GameController.Instance.IceSpriteSkill2[(_candyType-1)*2];
		candy2x.GetComponent<SpriteRenderer>().sprite = sp;
		candy2x.transform.localScale = new Vector2(0,0);
		candy2x.transform.DOScale(new Vector2(1.5f,1.5f),0.6f).SetEase(Ease.OutSine).OnComplete(()=>{
			_PDestroy3HH(m_row,m_col,candy2x,_candyType,islaying);
		});
	}
	/// <summary>
	/// The rows are cleared before the vertical sprite is created, so the column pass in
	/// _PDestroy3VV works on the grid as the rows left it.
	/// </summary>
	public void _PDestroy3HH(int m_row,int m_col,GameObject obj,int _candyType,bool islaying){
		EffectSpawner.spawn.playImpulse(m_row,m_col,"b_h");
		Controlle.PDestroyRow(m_row-1,m_col,_candyType,false,islaying,true);
		Controlle.PDestroyRow(m_row,m_col,_candyType,false,islaying,false);
		Controlle.PDestroyRow(m_row+1,m_col,_candyType,false,islaying,false);
		Destroy(obj.gameObject);
		GameObject candy2x = Instantiate(Candy2xPrefab)as GameObject;
		candy2x.transform.SetParent(CandyParent.transform, false);
		candy2x.transform.localPosition = Ulti.GetPositionByRowCol(m_row,m_col);
		Sprite sp = GameController.Instance.IceSpriteSkill2[(_candyType-1)*2+1];
		candy2x.GetComponent<SpriteRenderer>().sprite = sp;
		candy2x.transform.localScale = new Vector2(0,0);
		candy2x.transform.DOScale(new Vector2(1.5f,1.5f),0.6f).SetEase(Ease.OutSine).OnComplete(()=>{
			_PDestroy3VV(m_row,m_col,candy2x,_candyType,islaying);
		});
	}
	public void _PDestroy3VV(int m_row,int m_col,GameObject obj,int _candyType,bool islaying){
		EffectSpawner.spawn.playImpulse(m_row,m_col,"b_v");
		GameLogic.action.mGameState = GameState.NONE;
		Controlle.PDestroyCollumn(m_row,m_col-1,_candyType,false,islaying,true);
		Controlle.PDestroyCollumn(m_row,m_col,_candyType,false,islaying,false);
		Controlle.PDestroyCollumn(m_row,m_col+1,_candyType,false,islaying,false);
		Destroy(obj.gameObject);
	}
	
	/// <summary>
	/// Decides whether a power may hit a cell. The cell needs a piece that is not protected, has a
	/// dDataGameObj removebyskill value of Y, and is in a State other than CHANGE, REMOVE,
	/// REMOVING, REMOVEEND, WAIT or WAITREMOVE. Every other State, NONE included, passes, which is
	/// why most clears test State NONE again before Destroy.
	/// </summary>
	bool CheckRemove(int x,int y){
		if(CandySpawner.spawn.CandyObjArray[x,y]==null)return false;
		if(CandySpawner.spawn.CandyObjArray[x,y].candy.State == CandyState.CHANGE)return false;
		if(CandySpawner.spawn.CandyObjArray[x,y].candy.State == CandyState.REMOVE)return false;
		if(CandySpawner.spawn.CandyObjArray[x,y].candy.State == CandyState.REMOVING)return false;
		if(CandySpawner.spawn.CandyObjArray[x,y].candy.State == CandyState.REMOVEEND)return false;
		if(CandySpawner.spawn.CandyObjArray[x,y].candy.State == CandyState.WAIT)return false;
		if(CandySpawner.spawn.CandyObjArray[x,y].candy.State == CandyState.WAITREMOVE)return false;
		if(CandySpawner.spawn.CandyObjArray[x,y].candy.isProtect)return false;
		string gameobj = CandySpawner.spawn.CandyObjArray[x,y].candy.Key;
		if(Singleton<DataManager>.Instance.dDataGameObj[gameobj]["removebyskill"]!="Y")return false;
		return true;
	}
}
