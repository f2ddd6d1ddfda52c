/*
 * Places an obstacle on the board grid, wears it down or destroys it when hit, and slides it
 * between cells. The obstacle's barrier data holds its cell and its row key in DataManager's
 * barrier table. InitBarrier must run first, because every other method reads that data. The cell
 * is kept in step with GribSpawner.spawn.BarrierArray, indexed [row, col]. CheckRemove either
 * switches the obstacle to a weaker key or clears its slot and the ice beneath it. DropTo and
 * DropTo2 reassign the slot and then start an iTween slide.
 */
using UnityEngine;
using System.Collections;

public class BarrierObj : MonoBehaviour
{
    /// <summary>
    /// Position.x is used as the row index and Position.y as the column index in every grid array
    /// lookup.
    /// </summary>
    public Barrier barrier;

    /// <summary>
    /// Grid distance covered per second by the slide tween, so a drop of distance 2 lasts 2 / 8 =
    /// 0.25 s.
    /// </summary>
    public float speed = 8;
    public bool isFly;

    /// <summary>
    /// The table's type is 1-based, so type 1 selects BarrierSprite[0]. A key missing from the
    /// table, or a non-numeric type, throws here.
    /// </summary>
    public void InitBarrier(int row,int col,string key)
    {
        barrier = new Barrier();
        barrier.Position = new Vector2(row,col);
        barrier.Key = key;
        transform.localPosition = DataManager.Instance.GetPositionByRowCol(row, col);

        int type = int.Parse(DataManager.Instance.dDataGameBarrier[key]["type"]);
        barrier.Type = type;

        GetComponent<SpriteRenderer>().sprite = GameController.Instance.BarrierSprite[type-1];
    }

    /// <summary>
    /// Runs when the obstacle is hit. Only rows whose iseffect is "Y" react at all. A row with a
    /// nextlevel key wears down in place by switching to that key. Otherwise the obstacle leaves
    /// the grid, and only then is the ice in its cell asked to react as well.
    /// </summary>
    public void CheckRemove()
    {
         if(DataManager.Instance.dDataGameBarrier[barrier.Key]["iseffect"]!="Y")
              return;

         string sound = DataManager.Instance.dDataGameBarrier[barrier.Key]["sound"];
         if (sound != null && sound != string.Empty)
         {
             SoundController.Sound.play(sound, 300);
         }
         GameLogic.action.removeObj(ObjType.BARRIER, this.gameObject, 0.0f, string.Empty);
         EffectSpawner.spawn.PlayBarrierRemoveEffect((int)barrier.Position.x, (int)barrier.Position.y, barrier.Type);

         if (DataManager.Instance.dDataGameBarrier[barrier.Key]["nextlevel"] != string.Empty)
         {
             changeTo(DataManager.Instance.dDataGameBarrier[barrier.Key]["nextlevel"]);
         }
         else
         {
             // The grid slot is emptied at once, while the object itself lingers for 0.03 s, so
             // grid lookups stop seeing it before it vanishes.
             GribSpawner.spawn.BarrierArray[(int)barrier.Position.x, (int)barrier.Position.y]= null;
             Destroy(this.gameObject, 0.03f);

             if (GribSpawner.spawn.IceArray[(int)barrier.Position.x, (int)barrier.Position.y] != null)
             {
                 GribSpawner.spawn.IceArray[(int)barrier.Position.x, (int)barrier.Position.y].checkRemove();
             }
         }
         
    }

    /// <summary>
    /// Swaps the key and sprite but leaves barrier.Type unchanged, so later removal effects still
    /// receive the type set in InitBarrier.
    /// </summary>
    public void changeTo(string key)
    {
        barrier.Key = key;
        int type = int.Parse(DataManager.Instance.dDataGameBarrier[key]["type"]);
        GetComponent<SpriteRenderer>().sprite = GameController.Instance.BarrierSprite[type-1];
    }

    /// <summary>
    /// Empties the old slot before claiming the new one, so a move to the same cell still leaves
    /// the obstacle registered there. The tween starts from wherever the object currently sits.
    /// </summary>
    public void DropTo(int x,int y)
    {
        GribSpawner.spawn.BarrierArray[(int)barrier.Position.x, (int)barrier.Position.y] = null;
        barrier.Position = new Vector2(x,y);
        GribSpawner.spawn.BarrierArray[x,y] = this;
        StartCoroutine(IEDrop(barrier.Position));
    }

    /// <summary>
    /// Handles drops onto a transfer cell, whose LevelManager.transfer entry has the form
    /// "map#action"; an entry without '#' throws. When that map's function is "2" and the action is
    /// not "2", the obstacle first jumps to the neighbouring cell the map names and slides in from
    /// there. For example, CDL at (3,4) jumps to (3,5). The old BarrierArray slot is not touched
    /// here.
    /// </summary>
    public void DropTo2(int x, int y)
    {
        string equipment = LevelManager.Instance.transfer[x, y];
        string loadMap = equipment.Split('#')[0].ToString();
        string action = equipment.Split('#')[1].ToString();
        if (DataManager.Instance.dDataGameTransfer[loadMap]["function"] == "2" && action != "2")
        {
            Vector3 pos = new Vector3(0, 0, 0);
            if (loadMap == "CDL")
            {
                pos = Ulti.GetPositionByRowCol(x, y + 1);
            }
            else if (loadMap == "CDR")
            {
                pos = Ulti.GetPositionByRowCol(x + 1, y);
            }
            else if (loadMap == "CUL")
            {
                pos = Ulti.GetPositionByRowCol(x - 1, y);
            }
            else if (loadMap == "CUR")
            {
                pos = Ulti.GetPositionByRowCol(x, y - 1);
            }
            else if (loadMap == "CDL2")
            {
                pos = Ulti.GetPositionByRowCol(x, y + 1);
            }
            else if (loadMap == "CDR2")
            {
                pos = Ulti.GetPositionByRowCol(x + 1, y);
            }
            else if (loadMap == "CUL2")
            {
                pos = Ulti.GetPositionByRowCol(x - 1, y);
            }
            else if (loadMap == "CUR2")
            {
                pos = Ulti.GetPositionByRowCol(x, y - 1);
            }
            else if (loadMap == "LHLR")
            {
                pos = Ulti.GetPositionByRowCol(x, y - 1);
            }
            else if (loadMap == "LHRL")
            {
                pos = Ulti.GetPositionByRowCol(x, y + 1);
            }
            else if (loadMap == "LVUD")
            {
                pos = Ulti.GetPositionByRowCol(x + 1, y);
            }
            else if (loadMap == "LVDU")
            {
                pos = Ulti.GetPositionByRowCol(x - 1, y);
            }
            this.transform.localPosition = pos;
        }
        barrier.Position = new Vector2(x, y);
        GribSpawner.spawn.BarrierArray[x, y] = this;
        StartCoroutine(IEDrop(barrier.Position));
    }
    /// <summary>
    /// The duration is distance / speed, so speed stays constant whatever the drop length, and the
    /// path is linear in local space. The coroutine yields once after starting the tween and does
    /// not wait for the move to finish.
    /// </summary>
    public IEnumerator IEDrop(Vector2 NewPos)
    {
        

        if (this.gameObject != null)
        {
            Vector3 pos = Ulti.GetPositionByRowCol((int)NewPos.x, (int)NewPos.y);
            float distans = Vector3.Distance(transform.localPosition,pos);

            Hashtable args = new Hashtable();
            args.Add("time", distans / speed);
            args.Add("islocal", true);
            args.Add("position", Ulti.GetPositionByRowCol((int)NewPos.x, (int)NewPos.y));
            args.Add("EaseType", "linear");

            iTween.MoveTo(this.gameObject, args);
            yield return null;
        }
    }
}
