/*
 * Static helpers for joining candy lists and placing candies on the grid.
 */
using UnityEngine;
using System.Collections.Generic;

public class Ulti : MonoBehaviour {

	public Ulti()
	{
	}

	public static List<CandyObj> ListPlus(List<CandyObj> l1, List<CandyObj> l2, CandyObj bonus)
	{
		List<CandyObj> l = new List<CandyObj>();
		// l1 is added in reverse, then bonus if it is not null, then l2 in order: [a,b], x, [c]
		// gives [b,a,x,c].
		for(int i = l1.Count - 1; i >= 0; i--)
		{
			l.Add(l1[i]);
		}
		if(bonus != null) l.Add(bonus);
		for(int i = 0; i < l2.Count; i++)
		{
			l.Add(l2[i]);
		}
		return l;
	}

	public static Vector3 GetPositionByRowCol(int row, int col)
	{
		// The column maps to x and the row to y, both scaled by CandySzie.
		return new Vector3 (col * (DataManager.CandySzie), row * (DataManager.CandySzie), 0f);
	}
}
