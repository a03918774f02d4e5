/*
 * Fires the "Appear" trigger on the assigned Animator each time PlayAnim is called.
 */
using UnityEngine;

public class TimesUp : MonoBehaviour
{
    [SerializeField]
    private Animator animator;


    public void PlayAnim()
    {
        animator.SetTrigger("Appear");
    }

}
