using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// a class for helping the back button work

public class BackScript : MonoBehaviour
{

    public Button back_button;
    // Start is called before the first frame update
    void Start()
    {
        Button btn = back_button.GetComponent<Button>();
        // Registered in code, so the button needs no listener set in the inspector as well.
        btn.onClick.AddListener(TaskOnClick);
    }

    //a function which make the scene switch in back btn clicked
    public void TaskOnClick()
    {
        Debug.Log("Back!");
        SceneManager.LoadScene("OptionsScene");
    }

}
