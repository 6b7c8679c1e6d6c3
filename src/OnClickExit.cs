using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Quits the application when this button is clicked.
/// </summary>
public class OnClickExit : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Button btn = GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick()
    {
        Debug.Log("exit");
        // Quitting has no effect inside the editor.
        Application.Quit();
    }

    public void ExitButtonClicked()
    {
        Debug.Log("damn");
    }
}
