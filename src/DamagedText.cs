/*
 * A floating text object that zeroes its gravity when enabled and calls DestroyAPS on itself after
 * DestroyTime seconds. setTextCurrSpeed pushes it up and sideways by the given speed, raises its
 * sorting order and restarts the countdown. When the countdown ends, the object is made
 * non-kinematic and DestroyTime is reset to 0.5 for the next use.
 */
using UnityEngine;
using System.Collections;

public class DamagedText : MonoBehaviour {

    /// <summary>
    /// Starts at 0.15 seconds, but after the first expiry each reuse waits 0.5 seconds unless
    /// setDestroyTime changes it.
    /// </summary>
    private float DestroyTime = 0.15f;
    private Vector2 TextCurrSpeed = new Vector2(0, 0);

    private void OnEnable()
    {
        setGaravityZero();
        StartCoroutine("delayedDie");
    }


    public void setTextCurrSpeed(Vector2 Input)
    {
        TextCurrSpeed = Input;
        jumpCoin();
    }

    public void jumpCoin()
    {
        // The force is 25 upward plus 25 times the x speed; for example, a speed x of -2 gives a
        // sideways push of -50.
        gameObject.GetComponent<Rigidbody2D>().AddForce(transform.up * 25);
        gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector3(TextCurrSpeed.x * 25, 0, 0));
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = 500;
        gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().sortingOrder = 1005;
        // Restarting makes the countdown run from the jump instead of from OnEnable.
        StopCoroutine("delayedDie");
        StartCoroutine("delayedDie");
    }

    public void enableKinetic()
    {
        gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
    }

    public void disableKinetic()
    {
        gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
    }

    public void setGaravityZero()
    {
        gameObject.GetComponent<Rigidbody2D>().gravityScale = 0f;
    }

    public void setGravity()
    {
        gameObject.GetComponent<Rigidbody2D>().gravityScale = 1f;
    }
    public void setDestroyTime(float Input)
    {
        DestroyTime = Input;
    }

    public void setDefaultDestroyTime()
    {
        DestroyTime = 0.5f;
    }

    IEnumerator delayedDie()
    {
        yield return new WaitForSeconds(DestroyTime);
        disableKinetic();
        // Reset before DestroyAPS so a reused instance does not keep a custom time.
        setDefaultDestroyTime();
        gameObject.DestroyAPS();
    }
}
