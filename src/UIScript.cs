using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's dialogs: the task bar with its text, and the success and failure dialogs.
/// </summary>
public class UIScript : MonoBehaviour
{
    public GameObject taskBar;
    public Text taskText;
    public GameObject successDialog;
    public GameObject failedDialog;

    public void ShowTaskBar(string task)
    {
        taskText.text = task;
        taskBar.SetActive(true);
    }

    public void Dia_Success()
    {
        successDialog.SetActive(true);
    }

    public void Dia_Failed()
    {
        failedDialog.SetActive(true);
    }
}
