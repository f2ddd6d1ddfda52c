/*
 * Shows how many of one power-up the player holds, on a badge. The type field chooses which
 * UserManager count and timer getters are read. Init pushes the count into SetSkillNumber, which
 * switches the badge between an empty look (green background with an add icon) and a counted look
 * (red background with the number). Init also shows the xianshi object only while the matching
 * timer getter returns more than zero. Init runs once in Start, so later changes only appear if
 * Init or SetSkillNumber is called again.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkilliNumber : MonoBehaviour {

    public Sprite GreenImg;
    public Sprite RedImg;
    public Sprite addsp;
    public Text Count;
    //1 勺子
    //2 滴管
    //3 刷子
    public int type;
    /// <summary>
    /// This is shown while the chosen power-up's Time getter returns a value above zero, and hidden
    /// otherwise.
    /// </summary>
    public GameObject xianshi;
    //0 +符号显示
    //>0显示数字
    public void Init()
    {
        // All five branches work the same way and differ only in which pair of getters they read.
        if (type==1)
        {
            SetSkillNumber(Singleton<UserManager>.Instance.getSkill_spoon());
            if (Singleton<UserManager>.Instance.getSkill_spoonTime() > 0)
            {
                // The active state is checked first, so SetActive is only called when the state
                // actually changes.
                if (xianshi.active==false)
                {
                    xianshi.SetActive(true);
                }
            }
            else
            {
                if (xianshi.active == true)
                {
                    xianshi.SetActive(false);
                }

            }
        }
        else if (type == 2)
        {
            SetSkillNumber(Singleton<UserManager>.Instance.getSkill_dropper());
            if (Singleton<UserManager>.Instance.getSkill_dropperTime() > 0)
            {
                if (xianshi.active == false)
                {
                    xianshi.SetActive(true);
                }
            }
            else
            {
                if (xianshi.active == true)
                {
                    xianshi.SetActive(false);
                }

            }
        }
        else if (type == 3)
        {
            SetSkillNumber(Singleton<UserManager>.Instance.getSkill_brush());
            if (Singleton<UserManager>.Instance.getSkill_brushTime() > 0)
            {
                if (xianshi.active == false)
                {
                    xianshi.SetActive(true);
                }
            }
            else
            {
                if (xianshi.active == true)
                {
                    xianshi.SetActive(false);
                }

            }
        }
        else if (type == 4)
        {
            SetSkillNumber(Singleton<UserManager>.Instance.getSkill_xipai());
            if (Singleton<UserManager>.Instance.getSkill_xipaiTime() > 0)
            {
                if (xianshi.active == false)
                {
                    xianshi.SetActive(true);
                }
            }
            else
            {
                if (xianshi.active == true)
                {
                    xianshi.SetActive(false);
                }

            }

        }
        else if (type == 5)
        {
            SetSkillNumber(Singleton<UserManager>.Instance.getSkill_cream());
            if (Singleton<UserManager>.Instance.getSkill_creamTime() > 0)
            {
                if (xianshi.active == false)
                {
                    xianshi.SetActive(true);
                }
            }
            else
            {
                if (xianshi.active == true)
                {
                    xianshi.SetActive(false);
                }

            }

        }

    }
    /// <summary>
    /// The badge needs a child named "iImage". For example, 0 gives a green badge with the add
    /// sprite and hides Count, while 3 gives a red badge with "3". Any value that is not zero,
    /// negative ones included, takes the counted branch.
    /// </summary>
    public void SetSkillNumber(int iNumber)
    {
        if (iNumber == 0)
        {
            this.transform.GetComponent<Image>().sprite = GreenImg;
            this.transform.Find("iImage").GetComponent<Image>().sprite = addsp;
            this.transform.Find("iImage").gameObject.SetActive(true);
            Count.gameObject.SetActive(false);
        }
        else
        {
            this.transform.GetComponent<Image>().sprite = RedImg;
            this.transform.Find("iImage").gameObject.SetActive(false);
            Count.gameObject.SetActive(true);
            Count.text = iNumber.ToString();
        }
    }
    // Use this for initialization
    void Start()
    {
        
        // The badge is filled from UserManager once, when the component starts.
        Init();
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
