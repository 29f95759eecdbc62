/*
 * Gives a coin a short upward hop, draws it on top of other sprites, and after DestroyTime seconds
 * puts its Rigidbody2D back to default settings before DestroyAPS removes it.
 */
using UnityEngine;
using System.Collections;
using static InsCommon;

public class JumperCoin : MonoBehaviour {

	//Jump Coin 떨어지기 전후 효과 주기

	float DestroyTime = 0.50f;

	void OnEnable()
	{
		jumpCoin ();
		StartCoroutine ("delayedDie");
	}

	public void jumpCoin()
	{
		gameObject.GetComponent<Rigidbody2D> ().AddForce (transform.up * 100);
		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 1000;
		StartCoroutine ("delayedDie");
	}

	public void enableKinetic()
	{
		gameObject.GetComponent<Rigidbody2D> ().isKinematic = true;
	}

	public void disableKinetic()
	{
		gameObject.GetComponent<Rigidbody2D> ().isKinematic = false;
	}

	public void setGaravityZero()
	{
		gameObject.GetComponent<Rigidbody2D> ().gravityScale = 0.0f;
	}

	public void setGravity()
	{
		gameObject.GetComponent<Rigidbody2D> ().gravityScale = 1.0f;
	}

	public void setDestroyTime(float Input)//점프할때 떨어지는 시간 조정
	{
		// Takes effect only if it is set before the wait begins, because WaitForSeconds reads
		// DestroyTime when the coroutine starts.
		DestroyTime = Input;
	}

	public void setDefaultDestroyTime()
	{
		DestroyTime = 0.50f;
	}

	IEnumerator delayedDie()
	{
		yield return new WaitForSeconds (DestroyTime);
		// Non-kinematic, gravity 1 and a delay of 0.5 are restored, so a reused coin starts with
		// default settings.
		disableKinetic ();
		setGravity ();
		setDefaultDestroyTime ();
		gameObject.DestroyAPS();
	}
}
