/*
 * Logo intro: Start shrinks the "logo" child to zero and picks sprite 0 for China or 1 otherwise.
 * After 0.3 s it plays a sound and sets the Animator bool "in". The logo then grows to 1.2 over
 * 0.3 s after a 1 s delay and settles to 1.0 at 1.3 s. After a further 0.81 s, about 1.1 s in,
 * MainScene shows its buttons before the logo pop has finished.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using LitJson;
using UnityEngine.SceneManagement;



public class LoginAni : MonoBehaviour {
    public GameObject LoginAniObj;

        public Image LoginImg;
        /// <summary>
        /// Must hold at least two sprites, since index 1 is used outside China.
        /// </summary>
        public Sprite[] LSpriteImg ;

	// Use this for initialization
	void Start () {
        Transform LogoTRS = transform.FindChild("logo");
        GameObject Logo = LogoTRS.gameObject;
        Logo.transform.localScale = new Vector3(0, 0, 0);
         StartCoroutine(IEStart());


            if(InitGame.isChina){
                LoginImg.sprite = LSpriteImg[0];
            }else{
                LoginImg.sprite = LSpriteImg[1];
            }

	}  

    private IEnumerator IEStart()
    {
        yield return new WaitForSeconds(0.3f);
        SoundController.Sound.playNow("ui_logo");      
        Animator anim = LoginAniObj.GetComponent<Animator>();
        anim.SetBool("in",true);

        Transform LogoTRS = this.transform.FindChild("logo");
        GameObject Logo = LogoTRS.gameObject;
        Logo.transform.DOScale(new Vector3(1.2f, 1.2f, 1.0f), 0.3f).SetDelay(1f);       
        Logo.transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.1f).SetDelay(1.3f);
        yield return new WaitForSeconds(0.81f);
        MainScene.action.Showbtn();
    }
	
	// Update is called once per frame
	void Update () {
	}
}
