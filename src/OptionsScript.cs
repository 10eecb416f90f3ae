using UnityEngine;
using  UnityEngine.UI;
using UnityEngine.SceneManagement;

// class for the options

public class OptionsScript : MonoBehaviour
{

    /// <summary>
    /// Set by the first Awake only; RefractionScript reads medium_n through this field after the
    /// scene changes.
    /// </summary>
    public static OptionsScript Instance; // one object instanse
    public Dropdown medium1DropDown; //dropdown menu for the medium1
    public Dropdown medium2DropDown; //dropdown menu for the medium2
    public Dropdown medium3DropDown; //dropdown menu for the medium3
    public Dropdown medium4DropDown; //dropdown menu for the medium4
    public float[] medium_n; //an array for storing the user choices
    public GameObject gameObject;
    // Start is called before the first frame update
    void Start()
    {
        // initalize the medium array and active the clone that Awake made
        // Allocated in Start, so tutorial or OptionsSelected must not run before Start or the
        // array is null.
        medium_n = new float[4];
        gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    // method for the kind of the singleton pattern
    void Awake()
    {
        // start a clone from the gameObject and active the clone
        gameObject = Object.Instantiate(gameObject, new Vector3(0, 0, 0), Quaternion.identity);
        gameObject.SetActive(true);
        // Only the first instance keeps its clone across scene loads; later copies destroy their
        // clone.
        if(Instance == null)
        {
            DontDestroyOnLoad(gameObject); // if you the method to not turn off the gameobject in another scenes
            Instance = this;
            gameObject.SetActive(true);
        }
        else if(Instance != this)
        {
            // if we go another from the home page we destory the cloned gameobject

            Destroy(gameObject);
        }
    }

    //method to convert the integer in the medium dropdown menu into the floating refractive indices value

    float refractiveIndex(int n)
    {
        // Cases follow the dropdown option order; changing the option list without this switch
        // gives wrong indices.
        switch(n)
        {
            case 0:
                return 1;
            case 1:
                return 1.52f;
            case 2:
                return 1.33f;
            case 3:
                return 1.47f;
            case 4:
                return 1.36f;
            case 5:
                return 1.4774f;
            case 6:
                return 1.516f;
            case 7:
                return 2.614f;
            // An unknown option returns -1, the marker RefractionScript treats as an unused medium
            // slot.
            default:
                return -1;
        }
    }

    // a function to tackle the tutorial scene

    public void tutorial()
    {
        //initializa the medium array
        medium_n[0] = refractiveIndex(medium1DropDown.value);
        medium_n[1] = refractiveIndex(medium2DropDown.value);
        medium_n[2] = refractiveIndex(medium3DropDown.value);
        medium_n[3] = refractiveIndex(medium4DropDown.value);
        SceneManager.LoadScene("RefractionTutorialScene"); // move to the refraction tutorial scene
    }
    // this method to load the refraction scene with the initial mediums

    public void OptionsSelected()
    {
        medium_n[0] = refractiveIndex(medium1DropDown.value);
        medium_n[1] = refractiveIndex(medium2DropDown.value);
        medium_n[2] = refractiveIndex(medium3DropDown.value);
        medium_n[3] = refractiveIndex(medium4DropDown.value);
        // The clone is hidden rather than destroyed so Instance and its medium_n survive into the
        // refraction scene.
        gameObject.SetActive(false);
        SceneManager.LoadScene("RefractionScene"); // rfraction scene opened
    }
}
