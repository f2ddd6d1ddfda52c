/*
 * Sets up one conveyor tile at a grid cell. The tile is hidden when its transfer map's resType is
 * "0". Otherwise it gets an idle animation trigger and a rotation in 90° steps chosen by its key.
 * PlayMove later fires the shared "move" trigger on that same Animator.
 */
using UnityEngine;


public class BeltObj : MonoBehaviour
{
    public Belt belt;

    /// <summary>
    /// Assigned only on the visible branch of InitBelt, which is what PlayMove relies on.
    /// </summary>
    private Animator animator;


    public void InitBelt(int row, int col, string key)
    {
        belt = new Belt();
        belt.Position = new Vector2(row, col);
        belt.Key = key;
        transform.localPosition = DataManager.Instance.GetPositionByRowCol(row, col);

        // The map name comes from the first part of the cell's "map#action" transfer entry. Only
        // that map decides visibility, while the key parameter decides the animation, so the two
        // need not match.
        string equipment = LevelManager.Instance.transfer[row, col];
        string loadMap = equipment.Split('#')[0].ToString();
        if (DataManager.Instance.dDataGameTransfer[loadMap]["resType"] == "0")
        {
            gameObject.SetActive(false);
        }
        else
        {
            animator = GetComponent<Animator>();
            //原来是传送带，转换了移动方向
            if (key == "CUR")
            {
                animator.SetTrigger("static_corner");
                transform.localRotation = Quaternion.Euler(0, 0, 0);
            }
            else if (key == "CUL")
            {
                animator.SetTrigger("static_corner");
                transform.localRotation = Quaternion.Euler(0, 0, 90);
            }
            else if (key == "CDL")
            {
                animator.SetTrigger("static_corner");
                transform.localRotation = Quaternion.Euler(0, 0, 180);
            }
            else if (key == "CDR")
            {
                animator.SetTrigger("static_corner");
                transform.localRotation = Quaternion.Euler(0, 0, 270);
            }

            //原来是拐道，转换了移动方向
            if (key == "CUR2")
            {
                animator.SetTrigger("static_corner2");
                transform.localRotation = Quaternion.Euler(0, 0, 0);
            }
            else if (key == "CUL2")
            {
                animator.SetTrigger("static_corner2");
                transform.localRotation = Quaternion.Euler(0, 0, 90);
            }
            else if (key == "CDL2")
            {
                animator.SetTrigger("static_corner2");
                transform.localRotation = Quaternion.Euler(0, 0, 180);
            }
            else if (key == "CDR2")
            {
                animator.SetTrigger("static_corner2");
                transform.localRotation = Quaternion.Euler(0, 0, 270);
            }
            else if (key == "LHLR")
            {
                animator.SetTrigger("right");
                transform.localRotation = Quaternion.Euler(0, 0, 90);
            }
            else if (key == "LVDU")
            {
                animator.SetTrigger("right");
                transform.localRotation = Quaternion.Euler(0, 0, 180);
            }
            else if (key == "LHRL")
            {
                animator.SetTrigger("right");
                transform.localRotation = Quaternion.Euler(0, 0, 270);
            }
            else if (key == "LVUD")
            {
                animator.SetTrigger("right");
                transform.localRotation = Quaternion.Euler(0, 0, 0);
            }
        }
    }

    /// <summary>
    /// Fires the shared "move" trigger on the Animator set up by InitBelt.
    /// </summary>
    public void PlayMove()
    {
        animator.SetTrigger("move");
    }
}
