/*
 * Makes this GameObject's Button load the scene at build index 0 when clicked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class MoveToMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Button btn = GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick()
    {
        // Index 0 is the first scene in the build list.
        SceneManager.LoadScene(0);
    }

    public void ButtonToMenuClicked()
    {
        Debug.Log("bruh");

    }
}
