using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// Loads the credits scene, index 2, when this button is clicked.
/// </summary>
public class MoveToCredits : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The object must carry a Button component.
        Button btn = GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick()
    {
        SceneManager.LoadScene(2);
    }

    public void ButtonToCreditsClicked()
    {

    }
}
