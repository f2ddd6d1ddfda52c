/*
 * Shows a long list of map cells with only six pooled ScrollCell objects, placing each at a
 * position computed from its index on the ScrollRect's content. initWithData sizes the content and
 * the cellsInUse slots and, on its first call, builds the pool; SetMap jumps straight to a map.
 * Each frame Update turns the content offset into firstVisibleIndex and runs UpdateContent for
 * every index step since the last frame. Once the index moves two past index1, it shows a loading
 * cloud, locks vertical scrolling, and a coroutine frees far cells and shows cellIndex-2 to
 * cellIndex+3.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Spine.Unity;

/// <summary>
/// 循环滚动控制器.
/// 注意,使用此控制器，content的轴心必须设置为左上角（0， 1）
/// </summary>
public class ScrollLoopController : UIBehaviour {

    [SerializeField]
    ScrollRect scrollRect;
    [SerializeField]
    ScrollCell cellPrefab;

    /// <summary>
    /// Row step along the scroll axis and cell spacing; used by setContentSize,
    /// CalculateCurrentIndex and PositionCell.
    /// </summary>
    public Vector2 CellSize = new Vector2 (50, 50);
    [SerializeField]
    int numberOfColumns = 1;
    public Vector2 cellOffset = new Vector2 (0, 0);

    int visibleCellsRowCount;
    int visibleCellsTotalCount;
    int preFirstVisibleIndex;
    int firstVisibleIndex;

    /// <summary>
    /// Data list from initWithData; null until then, so Update only computes the raw index.
    /// </summary>
    IList allData;

    bool horizontal
    {
        get
        {
            return scrollRect.horizontal;
        }
    }

    bool initFinish = false;
    int preNumberOfColumns = 1;

    Vector2 contentPos;

    Vector2 initCellSize;
    Vector2 initCellOffset;


    /// <summary>
    /// Idle cells; GetCellFromPool takes from the front and FreeCell returns to the back.
    /// </summary>
    LinkedList<ScrollCell> localCellsPool = new LinkedList<ScrollCell> ();
    /// <summary>
    /// One slot per data item holding the cell currently shown for it, or null.
    /// </summary>
    ScrollCell[] cellsInUse;


    public void initWithData (IList cellDataList) {
        // Earlier cells go back to the pool before the slot array is replaced, so none is lost.
        if (cellsInUse != null) {
            for (int i = 0; i < cellsInUse.Length; i++) {
                FreeCell (i);
            }
        }
        cellsInUse = new ScrollCell[cellDataList.Count];
        // The pool is built only on the first call; later calls reuse the same six cells.
        if (!initFinish) {
            initCellSize = CellSize;
            initCellOffset = cellOffset;

            initData ();
            SetCellsPool ();

            initFinish = true;
        }

        contentPos = scrollRect.content.anchoredPosition;
        preNumberOfColumns = numberOfColumns;

        allData = cellDataList;
        setContentSize ();

        // 重置滚动网格
        index1 = 0;
    }

    void initData () {
    }

    void setContentSize () {

        // content 尺寸设置
        int rows = (int)Math.Ceiling (allData.Count / (float)numberOfColumns);
        // rows is the item count divided by columns, rounded up: 7 items in 2 columns give 4 rows;
        // only the size along the scrolling axis changes.
        if (horizontal) {
            scrollRect.content.sizeDelta = new Vector2 (rows * CellSize.x, scrollRect.content.sizeDelta.y);
        } else {
            scrollRect.content.sizeDelta = new Vector2 (scrollRect.content.sizeDelta.x, rows * CellSize.y);
        }
    }



    void Update () {
        CalculateCurrentIndex ();
        InternalCellsUpdate ();
    }

    void CalculateCurrentIndex () {
        // 计算开始的单元格的index
        if (horizontal) {
            // Truncated row index from the content offset: vertical, with CellSize.y 50 and
            // anchoredPosition.y -120, gives 2.
            firstVisibleIndex = (int)(- scrollRect.content.anchoredPosition.x / CellSize.x);
        } else {
            firstVisibleIndex = (int)(-scrollRect.content.anchoredPosition.y / CellSize.y);
        }

        if (allData == null)
            return;


        // 边缘控制
        var maxIndex = Mathf.CeilToInt ((allData.Count) / (float)numberOfColumns) - visibleCellsRowCount;
        // maxIndex is the row count minus visibleCellsRowCount; with 10 single-column items and 0
        // visible rows the index is held to 0 to 9, and an empty list forces 0.
        if (firstVisibleIndex < 0 || maxIndex <= 0) {
            firstVisibleIndex = 0;
        } else if (firstVisibleIndex >= maxIndex) {
            firstVisibleIndex = maxIndex - 1;
        }
    }

    void InternalCellsUpdate () {

        if (preFirstVisibleIndex != firstVisibleIndex) {

            // Every step between the old and new index is replayed in order, so a jump from 2 to 5
            // calls UpdateContent for 3, 4 and 5.
            var isUpwards = firstVisibleIndex > preFirstVisibleIndex;

            var updateCount = Mathf.Abs(preFirstVisibleIndex - firstVisibleIndex);

            var expression = isUpwards ? 1 : -1;
            for (int i = 1; i <= updateCount; i++) {
                // 更新
                UpdateContent (preFirstVisibleIndex + i * expression);
            }

            preFirstVisibleIndex = firstVisibleIndex;
        }
    }

    public void  SetMap (int mapid, int maxMap) {
        // Both index fields are set to mapid so the next Update sees no change and replays no
        // steps.
        index1 = mapid;
        preFirstVisibleIndex = index1;
        firstVisibleIndex = index1;
        // Slots 0 to maxMap-1 are freed before the window is rebuilt; mapid+1 to +3 are shown only
        // below mapCount, and ShowCell drops the negative indices from mapid-1 and mapid-2.
        for (int i = 0; i < maxMap; i++) {
            FreeCell (i);
        }
        if (mapid + 3 < MapController.controller.mapCount) {
            ShowCell (mapid + 3);
        } 
        if (mapid + 2 < MapController.controller.mapCount) {
            ShowCell (mapid + 2);
        } 
        if (mapid + 1 < MapController.controller.mapCount) {
            ShowCell (mapid + 1);
        } 
        ShowCell (mapid);
        ShowCell (mapid - 1);
        ShowCell (mapid - 2);

    }
        /// <summary>
        /// Index the current window was built around; -1 makes UpdateContent rebuild around each
        /// step at once, and initWithData resets it to 0.
        /// </summary>
        int  index1 = 0;

    void UpdateContent (int cellIndex) {
        if (index1 == -1) {
            FreeCell (cellIndex - 3);
            FreeCell (cellIndex + 3);
            ShowCell (cellIndex);
            ShowCell (cellIndex - 1);
            ShowCell (cellIndex + 1);
            ShowCell (cellIndex - 2);
            ShowCell (cellIndex + 2);
            index1 = cellIndex;

        } else {
            // Moving up two or more past index1, while cellIndex is below iMapSize - 2, shows the
            // upper loading cloud, locks vertical scrolling and rebuilds through UP; with index1 4
            // and cellIndex 6, cells 3, 2 and 1 are freed and 4 to 9 shown.
            if (cellIndex >= index1 + 2 && cellIndex < DataManager.iMapSize - 2) {

                MapController.controller.loadCloudUP.SetActive (true);
                SkeletonAnimation SA =
                MapController.controller.loadCloudUP.transform.GetComponent<SkeletonAnimation> ();
                SA.Initialize (true);
                SA.state.SetAnimation (0, "static", true);
                if (MapController.controller.scroll.GetComponent<ScrollRect> ()) {
                    MapController.controller.scroll.GetComponent<ScrollRect> ().vertical = false;
                }
            
                StartCoroutine (UP ( cellIndex));
                index1 = cellIndex;
          
            }
            // Moving down two or more below index1 does the same with the lower cloud and Down.
            if (cellIndex <= index1 - 2) {
           
                MapController.controller.loadCloudDown.SetActive (true);
                SkeletonAnimation SA2 =
                MapController.controller.loadCloudDown.transform.GetComponent<SkeletonAnimation> ();
                SA2.Initialize (true);
                SA2.state.SetAnimation (0, "static", true);
                if (MapController.controller.scroll.GetComponent<ScrollRect> ()) {
                    MapController.controller.scroll.GetComponent<ScrollRect> ().vertical = false;
                }
               
                StartCoroutine (Down (cellIndex));
                index1 = cellIndex;

            }
        
        }
    }

    IEnumerator UP (int cellIndex) {
        // The rebuild waits 0.01 seconds, so the cloud is active before cells change.
        yield return new WaitForSeconds (0.01f);
        // Cells below the new window are freed first so the pool has cells for the six shown next.
        FreeCell (cellIndex - 3);
        FreeCell (cellIndex - 4);
        FreeCell (cellIndex - 5);
        ShowCell (cellIndex);
        ShowCell (cellIndex - 1);
        ShowCell (cellIndex - 2);
        ShowCell (cellIndex + 1);
        ShowCell (cellIndex + 2);
        ShowCell (cellIndex + 3);
    }

    IEnumerator Down (int cellIndex) {
        yield return new WaitForSeconds (0.01f);
        FreeCell (cellIndex + 3);
        FreeCell (cellIndex + 4);
        FreeCell (cellIndex + 5);
        FreeCell (cellIndex + 5);
        ShowCell (cellIndex);
        ShowCell (cellIndex - 1);
        ShowCell (cellIndex - 2);
        ShowCell (cellIndex + 1);
        ShowCell (cellIndex + 2);
        ShowCell (cellIndex + 3);
    }


    void ShowCell (int cellIndex) {
        // Out-of-range indices, filled slots and an empty pool all return silently, so at most six
        // cells are shown at once.
        if (cellIndex < 0 || cellIndex >= cellsInUse.Length)
            return;

        if (cellsInUse [cellIndex] != null) {
            return;
        }

        ScrollCell cell = GetCellFromPool ();
        if (cell == null) {
            return;
        }

        cellsInUse [cellIndex] = cell;
        PositionCell (cell.gameObject, cellIndex);
        if (cellIndex < allData.Count) {
            cell.gameObject.SetActive (true);
            var tmpCell = cell.GetComponent<ScrollCell> ();
            // init gets a null controller and does not refresh, so configureCellData is called
            // explicitly.
            tmpCell.init (null, allData [cellIndex], cellIndex);
            tmpCell.configureCellData ();
        } else {
            cell.gameObject.SetActive (false);
        }
    }

    void FreeCell (int cellIndex) {
        if (cellIndex < 0 || cellIndex >= cellsInUse.Length)
            return;


        ScrollCell cell = cellsInUse [cellIndex];
        if (cell != null) {
            // Freed cells are hidden and queued at the back of the pool; freeing an empty or
            // out-of-range slot does nothing.
            cellsInUse [cellIndex] = null;
            cell.gameObject.SetActive (false);
            localCellsPool.AddLast (cell);
        }
    }


    ScrollCell GetCellFromPool () {
        if (localCellsPool.Count == 0) {
            return null;
        }
        var first = localCellsPool.First;
        localCellsPool.RemoveFirst ();
        return first.Value;
    }


    // 根据 index 计算Cell的位置
    void PositionCell (GameObject go, int index) {
        // Column is index modulo numberOfColumns and row is index divided by it; vertical with one
        // column and CellSize.y 50 puts index 3 at y 150 plus cellOffset.y, with rows growing
        // upward.
        var column = index % numberOfColumns;
        if (horizontal) {
            go.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (
                CellSize.x * (index / numberOfColumns) + cellOffset.x,
                - column * CellSize.y + cellOffset.y
            );
        } else {
            go.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (
                CellSize.x * column + cellOffset.x,
                (index / numberOfColumns) * CellSize.y + cellOffset.y
            );
        }
    }

    void SetCellsPool () {
        // Six cells are created under content with the prefab's own active state; the pool never
        // grows beyond them.
        var poolNumber = 6;
   
        for (int i = 0; i < poolNumber; i++) {
            GameObject go = GameObject.Instantiate (cellPrefab.gameObject) as GameObject;
            localCellsPool.AddLast (go.GetComponent<ScrollCell> ());
            go.transform.SetParent(this.scrollRect.content.transform, false );
        }
    }



}
