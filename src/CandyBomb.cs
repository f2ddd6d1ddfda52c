/*
 * Shows a candy's skill look by setting the Animator's integer "State".
 */
using UnityEngine;

public class CandyBomb : MonoBehaviour
{
    private Animator anmi;

    // Use this for initialization
    void Start()
    {
        anmi = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Fetches the Animator again, so the call works even before Start has run.
    /// </summary>
    public void SetSkillStyle(int index)
    {
        anmi = GetComponent<Animator>();
        anmi.SetInteger("State", index);
    }
}
