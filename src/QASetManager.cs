/*
 * Holds the contact form's email and comment fields, and hides the success message each time the
 * form is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class QASetManager : MonoBehaviour
{
    public UnityEngine.UI.InputField UserEmail;
    public UnityEngine.UI.InputField UserComment;
    public UnityEngine.GameObject SuccessText;

    private void OnEnable()
    {
        SuccessText.SetActive(false);
    }

    public void sendEmail()
    {
    }
}
