/*
 * Caches its Animator in Awake and fires the fTransition trigger when DoAnimation is called.
 */
using UnityEngine;

public class transitionSide : MonoBehaviour
{
	public Animator anim;

	void Awake ()
	{
		anim = GetComponent<Animator>();
	}
	public void DoAnimation()
	{
		anim.SetTrigger("fTransition");
	}
}
