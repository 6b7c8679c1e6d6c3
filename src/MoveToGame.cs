/*
 * Makes this GameObject's Button load the scene at build index 1 when clicked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class MoveToGame : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Cursor.visible = true;
        // Start throws if this GameObject has no Button.
        Button btn = GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick()
    {
        SceneManager.LoadScene(1);
    }

    public void ButtonResetClicked()
    {
        Debug.Log("Trolol");

    }
}
