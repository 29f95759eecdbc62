/*
 * A 2D trigger volume whose BoxType decides which tagged colliders it reacts to when they enter. A
 * "P" box tells objects tagged "P" or "B" to run destroyWalkerWithDamageToGauge, a "K" box does
 * the same for "K" and a "D" box for "Drunken". A "C" box instead sends setCosine to "P" objects,
 * and any other BoxType ignores every entry.
 */
using UnityEngine;


public class BoundaryBoxManager : MonoBehaviour {

    public string BoxType = "P";


    void OnTriggerEnter2D(Collider2D other)
    {
        if(BoxType == "P")
        {
            if (other != null && other.tag == "P") {
                // SendMessage finds the receiving method by name at runtime on every component of
                // the entering object, and by default Unity logs an error if none of them has it.
                other.SendMessage("destroyWalkerWithDamageToGauge");
            }

            if (other != null && other.tag == "B")
            {
                other.SendMessage("destroyWalkerWithDamageToGauge");
            }

            return;
        }
        else if(BoxType == "K")
        {
            if (other != null && other.tag == "K")
            {
                other.SendMessage("destroyWalkerWithDamageToGauge");
            }
            return;
        }
        else if(BoxType == "D")
        {
            if (other != null && other.tag == "Drunken")
            {
                other.SendMessage("destroyWalkerWithDamageToGauge");
            }
            return;
        }
        else if (BoxType == "C")
        {
            if (other != null && other.tag == "P")
            {
                other.SendMessage("setCosine");
            }
            return;
        }
        

       
    }


}
