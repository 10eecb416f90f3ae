/*
 * Reloads RefractionScene: Start adds TaskOnClick to the refresh button's onClick, and each click
 * loads the scene and writes a log message.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ResetScript : MonoBehaviour
{
    public Button refresh_button;

    // Start is called before the first frame update
    void Start()
    {
        Button btn = refresh_button.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
    }

    public void TaskOnClick()
    {
        SceneManager.LoadScene("RefractionScene");
        Debug.Log("You have clicked the button!");
    }

}
