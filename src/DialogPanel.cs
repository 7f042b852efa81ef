/*
 * Shows one message: ShowMessagePanel replaces the text and makes the panel active.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogPanel : MonoBehaviour
{
    public static DialogPanel Instance;

    public Text messageText;

    void Awake()
    {
        Instance = this;
    }

    public void ShowMessagePanel(string message)
    {
        messageText.text = message;
        gameObject.SetActive(true);
    }
}
