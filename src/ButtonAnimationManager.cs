/*
 * Fires the attached Animator's Pressed trigger whenever startEffect is called.
 */
using UnityEngine;

public class ButtonAnimationManager : MonoBehaviour
{
    void Start ()
    {
		
	}

    public void startEffect()
    {
        GetComponent<Animator>().SetTrigger("Pressed");
    }
    
}
