/*
 * Shows a skill style by swapping the ball sprite, base sprite and bubble particle texture, taken
 * from three parallel arrays.
 */
using UnityEngine;

public class skill_ball : MonoBehaviour {
    public GameObject pt_paopao;
    public GameObject ball;
    public GameObject di;
    public Sprite[] lball;
    public Sprite[] ldi;
    public Texture[] Lpt_paopao;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// The index is one-based: style 1 reads element 0 of each array, so all three arrays must
    /// cover the same range of styles.
    /// </summary>
    public void SetSkillStyle(int index)
    {
        ball.GetComponent<SpriteRenderer>().sprite = lball[index - 1];
        di.GetComponent<SpriteRenderer>().sprite = ldi[index - 1];
        pt_paopao.GetComponent<ParticleSystemRenderer>().material.mainTexture = Lpt_paopao[index - 1];
    }
}
