/*
 * Builds a light-refraction scene from the refractive indices that OptionsScript.Instance.medium_n
 * holds. It counts the used slots (those not -1), then chooses a layout: 2 media get 7-unit
 * blocks, 3 get 6-unit blocks and 4 get 5-unit blocks, with the ray's start x and the first
 * boundary x set to match. It then instantiates one block prefab for each recognised index.
 * tutorial() steps through seven Text objects and switches the panels as it goes, and after the
 * last step it loads OptionsScene. OnGUI highlights a thin column over the first boundary and,
 * once doneAngles is set, labels angles in degrees and spawns a marker line and dot at each
 * target. Start must run initialization before anything else, because that call sizes every
 * per-medium array.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RefractionScript1 : MonoBehaviour
{

    ///////////////////// OBJECTS
    public Button tutorialButton;

    /// <summary>
    /// Holds text0 to text6 in step order, so index n is the text shown for tutorial step n; it is
    /// sized maxSteps + 1 = 7 in IntialiseTutorialComponnets.
    /// </summary>
    private Text[] textArray;
    public Text text0;
    public Text text1;
    public Text text2;
    public Text text3;
    public Text text4;
    public Text text5;
    public Text text6;
    public GameObject panel;
    public GameObject ButtonPanel;
    public GameObject InteractionPanel;

    /// <summary>
    /// The step that the next tutorial() call shows. It starts at 1 because text0 is already
    /// visible after Start; calls one to six show text1 to text6, and the seventh call loads
    /// OptionsScene.
    /// </summary>
    private  int steps = 1;
    private int maxSteps = 6;

    /// <summary>
    /// While true, OnGUI draws the highlight box over the first boundary.
    /// </summary>
    private bool clickable=true;
    private Vector3 targetPosition;
    private Vector3 targetPositionWorld;
    private Transform transform;
    private float screenHeight = Screen.height;
    private float screenWidth = Screen.width;

    public Camera camera;
    public GUIStyle guiStyle;
    public GUIStyle guiTextStyle;
    public GameObject oilPrefab;
    public GameObject waterPrefab;
    public GameObject airPrefab;
    public GameObject glassPrefab;

    public GameObject ethanolPrefab;
    public GameObject sugarSolutionPrefab;
    public GameObject saltSolutionPrefab;
    public GameObject titaniumPrefab;

    public GameObject ray;
    public GameObject reflectedRayPrefab;
    public GameObject linePrefab;
    public GameObject canvas;
    public GameObject dotPrefab;
    /// <summary>
    /// Sized to mediumCount in initialization.
    /// </summary>
    GameObject[] reflectionPrefabs;
    public GameObject[] Prefabs;


    /////// NUMBERES
    private float[] medium_anglesIn;
    /// <summary>
    /// One angle per medium in radians; OnGUI converts these to whole degrees for its labels.
    /// </summary>
    private float[] medium_anglesOut;
    /// <summary>
    /// One point per medium. Start sets all of them to this object's position; OnGUI labels angle i
    /// at targets[i-1] and places a line and dot at each point.
    /// </summary>
    private Vector3[] targets;
    private Vector3[] targetsReflection;


    /// <summary>
    /// Half of yScale, so a block scaled to height 7 and centred at y = 3.5 spans y = 0 to 7 when
    /// the prefab mesh is one unit tall; OnGUI's box reaches 0.2 past both of these edges.
    /// </summary>
    private float yPosition = 3.5f;
    private float yScale = 7f;

    /// <summary>
    /// The ray's start after initialization moves it; the first angle label is drawn here.
    /// </summary>
    private Vector3 initalPosition;
    private bool draw = false;
    /// <summary>
    /// Gates the angle labels and the one-time line and dot spawning in OnGUI.
    /// </summary>
    private bool doneAngles = false;
    private bool errorFlag = false;

    private float medium_width;
    /// <summary>
    /// One refractive index per slot, with -1 marking an empty slot. initialization replaces this
    /// array with OptionsScript's, and every loop then uses that array's length.
    /// </summary>
    private float[] medium_n = new float[4];
    private float speed = 5;
    private float step;
    /// <summary>
    /// The x of the first boundary between media: 10.5, 7 or 5 for 2, 3 or 4 media.
    /// </summary>
    private float borderPosition;


    /// <summary>
    /// Filled by countMedium; it sizes the per-medium arrays and picks the layout in both
    /// initialization and OnGUI.
    /// </summary>
    private int mediumCount = 0;
    
    private int counter;
    private int targetIndex;
    /// <summary>
    /// Lines and dots OnGUI still has to spawn; set to mediumCount and decremented once per spawn.
    /// </summary>
    private int anglesCount;


    /////FUNCTIONS 
    private int countMedium()
    {
        // Adds one to the field mediumCount for each slot not equal to -1 and returns the field,
        // so {1, 1.33, -1, -1} gives 2. The count is correct only when mediumCount is 0 on entry,
        // as it is on the single call from initialization.
        for (int i = 0; i < medium_n.Length; i++)
        {
            if (medium_n[i] != -1)
            {
                mediumCount++;
            }
        }

        return mediumCount;

    }

    /// <summary>
    /// Picks a prefab by exact float match on the slot's index, widens it to 7 and places it at x =
    /// i*7 + 7, z = 2. Slot 0 is centred at 7 and spans 3.5 to 10.5, and slot 1 is centred at 14
    /// and spans 10.5 to 17.5, which matches the ray start of 3.5 and borderPosition of 10.5. An
    /// index matching none of the listed values places no block. x depends on the slot index, so a
    /// -1 slot leaves a gap.
    /// </summary>
    private void twoMediumScene()
    {
        for (int i=0;i< medium_n.Length;i++)
        {
            if (medium_n[i] != -1)
            {
                if(medium_n[i]==1)
                {
                    // The scale is set on the prefab itself before Instantiate, so the clone gets
                    // that width and the prefab keeps it afterwards.
                    airPrefab.transform.localScale = new Vector3(7, yScale, 0.2f);
                    Instantiate(airPrefab, new Vector3((i*7)+7, yPosition, 2), Quaternion.identity);
                }

                else if (medium_n[i] == 1.52f )
                {
                    glassPrefab.transform.localScale = new Vector3(7, yScale, 0.2f);
                    Instantiate(glassPrefab, new Vector3((i * 7) + 7, yPosition, 2), Quaternion.identity);
                }
                else if (medium_n[i] == 1.33f )
                {
                    waterPrefab.transform.localScale = new Vector3(7, yScale, 0.2f);
                    Instantiate(waterPrefab, new Vector3((i * 7) + 7, yPosition, 2), Quaternion.identity);
                }
                else if (medium_n[i] == 1.47f )
                {
                    oilPrefab.transform.localScale = new Vector3(7, yScale, 0.2f);
                    Instantiate(oilPrefab, new Vector3((i * 7) + 7, yPosition, 2), Quaternion.identity);
                }

                else if (medium_n[i] == 1.36f )
                {
                    ethanolPrefab.transform.localScale = new Vector3(7, yScale, 0.2f);
                    Instantiate(ethanolPrefab,   new Vector3((i * 7) + 7, yPosition, 2), Quaternion.identity);
                }
                else if (medium_n[i] == 1.4774f )
                {
                    sugarSolutionPrefab.transform.localScale = new Vector3(7, yScale, 0.2f);
                    Instantiate(sugarSolutionPrefab, new Vector3((i * 7) + 7, yPosition, 2), Quaternion.identity);
                }
                else if (medium_n[i] == 1.516f )
                {
                    saltSolutionPrefab.transform.localScale = new Vector3(7, yScale, 0.2f);
                    Instantiate(saltSolutionPrefab, new Vector3((i * 7) + 7, yPosition, 2), Quaternion.identity);
                }
                else if (medium_n[i] == 2.614f )
                {
                    titaniumPrefab.transform.localScale = new Vector3(7, yScale, 0.2f);
                    Instantiate(titaniumPrefab, new Vector3((i * 7) + 7, yPosition, 2), Quaternion.identity);
                }
            }
            
        }
    }

    /// <summary>
    /// Same matching as twoMediumScene, but 6 wide at x = i*6 + 4. Slot 0 spans 1 to 7, slot 1
    /// spans 7 to 13 and slot 2 spans 13 to 19, matching the ray start of 1 and the border at 7.
    /// </summary>
    private void threeMediumScene()
    {
        for (int i = 0; i < medium_n.Length; i++)
        {
            if (medium_n[i] != -1)
            {
                if (medium_n[i] == 1)
                {
                    airPrefab.transform.localScale = new Vector3(6, yScale, 0.2f);
                    Instantiate(airPrefab, new Vector3((i * 6) + 4, yPosition, 2), Quaternion.identity);
                }

                else if (medium_n[i] == 1.52f)
                {
                    glassPrefab.transform.localScale = new Vector3(6, yScale, 0.2f);
                    Instantiate(glassPrefab, new Vector3((i * 6) + 4, yPosition, 2), Quaternion.identity);
                }
                else if (medium_n[i] == 1.33f)
                {
                    waterPrefab.transform.localScale = new Vector3(6, yScale, 0.2f);
                    Instantiate(waterPrefab, new Vector3((i * 6) + 4, yPosition, 2), Quaternion.identity);
                }
                else if (medium_n[i] == 1.47f)
                {
                    oilPrefab.transform.localScale = new Vector3(6, yScale, 0.2f);
                    Instantiate(oilPrefab, new Vector3((i * 6) + 4, yPosition, 2), Quaternion.identity);
                }

                else if (medium_n[i] == 1.36f)
                {
                    ethanolPrefab.transform.localScale = new Vector3(6, yScale, 0.2f);
                    Instantiate(ethanolPrefab, new Vector3((i * 6) + 4, yPosition, 2), Quaternion.identity);
                }
                else if (medium_n[i] == 1.4774f)
                {
                    sugarSolutionPrefab.transform.localScale = new Vector3(6, yScale, 0.2f);
                    Instantiate(sugarSolutionPrefab, new Vector3((i * 6) + 4, yPosition, 2), Quaternion.identity);
                }
                else if (medium_n[i] == 1.516f)
                {
                    saltSolutionPrefab.transform.localScale = new Vector3(6, yScale, 0.2f);
                    Instantiate(saltSolutionPrefab, new Vector3((i * 6) + 4, yPosition, 2), Quaternion.identity);
                }
                else if (medium_n[i] == 2.614f)
                {
                    titaniumPrefab.transform.localScale = new Vector3(6, yScale, 0.2f);
                    Instantiate(titaniumPrefab, new Vector3((i * 6) + 4, yPosition, 2), Quaternion.identity);
                }
            }

        }
    }

    /// <summary>
    /// Same matching, but 5 wide at x = i*5 + 2.5. The slots span 0 to 5, 5 to 10, 10 to 15 and 15
    /// to 20, matching the ray start of 0 and the border at 5.
    /// </summary>
    private void fourMediumScene()
    {
        for (int i = 0; i < medium_n.Length; i++)
        {
            if (medium_n[i] != -1)
            {
                if (medium_n[i] == 1)
                {
                    airPrefab.transform.localScale = new Vector3(5, yScale, 0.2f);
                    Instantiate(airPrefab, new Vector3((i * 5) + 2.5f, yPosition, 2), Quaternion.identity);
                }

                else if (medium_n[i] == 1.52f)
                {
                    glassPrefab.transform.localScale = new Vector3(5, yScale, 0.2f);
                    Instantiate(glassPrefab, new Vector3((i * 5) + 2.5f, yPosition, 2), Quaternion.identity);
                }
                else if (medium_n[i] == 1.33f)
                {
                    waterPrefab.transform.localScale = new Vector3(5, yScale, 0.2f);
                    Instantiate(waterPrefab, new Vector3((i * 5) + 2.5f, yPosition, 2), Quaternion.identity);
                }
                else if (medium_n[i] == 1.47f)
                {
                    oilPrefab.transform.localScale = new Vector3(5, yScale, 0.2f);
                    Instantiate(oilPrefab, new Vector3((i * 5) + 2.5f, yPosition, 2), Quaternion.identity);
                }

                else if (medium_n[i] == 1.36f)
                {
                    ethanolPrefab.transform.localScale = new Vector3(5, yScale, 0.2f);
                    Instantiate(ethanolPrefab, new Vector3((i * 5) + 2.5f, yPosition, 2), Quaternion.identity);
                }
                else if (medium_n[i] == 1.4774f)
                {
                    sugarSolutionPrefab.transform.localScale = new Vector3(5, yScale, 0.2f);
                    Instantiate(sugarSolutionPrefab, new Vector3((i * 5)+2.5f, yPosition, 2), Quaternion.identity);
                }
                else if (medium_n[i] == 1.516f)
                {
                    saltSolutionPrefab.transform.localScale = new Vector3(5, yScale, 0.2f);
                    Instantiate(saltSolutionPrefab, new Vector3((i * 5) + 2.5f, yPosition, 2), Quaternion.identity);
                }
                else if (medium_n[i] == 2.614f)
                {
                    titaniumPrefab.transform.localScale = new Vector3(5, yScale, 0.2f);
                    Instantiate(titaniumPrefab, new Vector3((i * 5) + 2.5f, yPosition, 2), Quaternion.identity);
                }
            }

        }
    }



    /// <summary>
    /// Fetches the indices, counts them, and for 2, 3 or 4 media moves the ray, sets the border and
    /// width, and builds the blocks. Any other count leaves the ray and border unchanged and builds
    /// nothing. The per-medium arrays are then sized to mediumCount; with no used slots, the write
    /// to medium_anglesIn[0] throws IndexOutOfRangeException.
    /// </summary>
    private void initialization()
    {
        
        medium_n = OptionsScript.Instance.medium_n;
        switch(countMedium())
        {
            case 2:
                ray.transform.position = new Vector3(3.5f, ray.transform.position.y, ray.transform.position.z);
                // Captured after the x move, so the first angle label sits at the ray's new start.
                initalPosition = ray.transform.position;
                // 10.5 is the x of the boundary between the two 7-unit blocks.
                borderPosition = 10.5f;
                medium_width = 7;
                twoMediumScene();
                break;
            case 3:
                ray.transform.position = new Vector3(1, ray.transform.position.y, ray.transform.position.z);
                initalPosition = ray.transform.position;
                // 7 is the first boundary for 6-unit blocks starting at x = 1.
                borderPosition = 7;
                medium_width = 6;
                threeMediumScene();
                break;
            case 4:
                ray.transform.position = new Vector3(0, ray.transform.position.y, ray.transform.position.z);
                initalPosition = ray.transform.position;
                borderPosition = 5;
                medium_width = 5;
                fourMediumScene();
                break;

        }

        medium_anglesIn = new float[mediumCount];
        // The first incidence angle is π/4 radians, which is 45°.
        medium_anglesIn[0] = Mathf.PI / 4;
        medium_anglesOut = new float[medium_anglesIn.Length];

        targets = new Vector3[mediumCount];
        targetsReflection = new Vector3[mediumCount];
        // Lets OnGUI spawn exactly mediumCount lines and dots.
        anglesCount = mediumCount;
        reflectionPrefabs = new GameObject[mediumCount];
    }

    /// <summary>
    /// Hides all seven texts, then shows only text0 and hides the button and interaction panels,
    /// leaving the state that tutorial() step 1 builds on.
    /// </summary>
    private void IntialiseTutorialComponnets()
    {
        textArray = new Text[maxSteps+1];
        textArray[0] = text0;
        textArray[1] = text1;
        textArray[2] = text2;
        textArray[3] = text3;
        textArray[4] = text4;
        textArray[5] = text5;
        textArray[6] = text6;
        

        for (int i = 0; i < textArray.Length; i++)
        {
            textArray[i].enabled = false;
        }

        textArray[0].enabled = true;

        ButtonPanel.SetActive(false);
        InteractionPanel.SetActive(false);
    }
        // Start is called before the first frame update
    void Start()
    {
        // initialization has to come first because it creates targets, which the loop below fills.
        initialization();
        IntialiseTutorialComponnets();

        transform = GetComponent<Transform>();
        targetPositionWorld = transform.position;
        for (int i = 0; i < targets.Length; i++)
        {
            targets[i] = transform.position;
        }
        canvas.active = true;
        counter = 0;
        
        dotPrefab.transform.position = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Distance per frame at speed units per second, for example 5 × 1/60 ≈ 0.083 at 60 fps.
        step = speed * Time.deltaTime;
        
    }

    /// <summary>
    /// Each call hides every text, shows textArray[steps] and then advances. Steps 1 to 3 show the
    /// button panel; steps 4 to 6 hide it and the main panel and show the interaction panel. Once
    /// steps passes maxSteps, the next call loads OptionsScene.
    /// </summary>
    public void tutorial() 
    {
        if (steps <= maxSteps)
        {
            for (int i = 0; i < textArray.Length; i++)
            {
                textArray[i].enabled = false;
            }

            if (steps < 4)
            {
                if (steps == 2 || steps == 3 || steps == 1)
                {
                    ButtonPanel.SetActive(true);
                }
            }
            else
            {
                ButtonPanel.SetActive(false);
                panel.SetActive(false);
                InteractionPanel.SetActive(true);

            }
            // steps is at most maxSteps = 6 here, the last index of textArray, so the lookup stays
            // in range.
            textArray[steps].enabled = true;

            steps++;
        }
        else
        {
            SceneManager.LoadScene("OptionsScene");
        }
  
    }



    void OnGUI()
    {
        // leftX and rightX set a thin column around the first boundary, such as 10.2 to 10.8
        // around x = 10.5 for two media.
        float leftX=0;
        float rightX=0;

        // For counts other than 2 to 4, both bounds stay 0 and the box has zero width.
        switch(mediumCount)
        {
            case 2:
                leftX = 10.2f;
                rightX = 10.8f;
                break;
            case 3:
                leftX = 6.8f;
                rightX = 7.2f;
                break;
            case 4:
                leftX = 4.8f;
                rightX = 5.2f;
                break;
        }

        // The box runs from y = yScale + 0.2 = 7.2 down to -0.2, just past the blocks' top and
        // bottom edges, so its screen height comes out positive.
        Vector3 worldStartPos = new Vector3(leftX, yScale + 0.2f, 0);
        Vector3 worldEndPos = new Vector3(rightX, -0.2f, 0);
        Vector3 guiStartPos = Camera.main.WorldToScreenPoint(worldStartPos);
        Vector3 guiEndPos = Camera.main.WorldToScreenPoint(worldEndPos);
        float boxWidth = guiEndPos.x - guiStartPos.x;
        // Screen y points up, so the top edge is flipped against Screen.height for GUI
        // coordinates.
        float boxHeight = guiStartPos.y - guiEndPos.y;

        if (clickable == true)
        {
            GUI.Box(new Rect(guiStartPos.x, Screen.height - guiStartPos.y, boxWidth, boxHeight), string.Empty, guiStyle);
        }
        if (doneAngles)
        {
            // Radians to degrees, truncated by the int cast: π/4 gives 45, while 44.99° shows as
            // 44.
            int angle = (int)(medium_anglesOut[0] * 180 / Mathf.PI);
            Vector3 anglePosition = Camera.main.WorldToScreenPoint(initalPosition);
            GUI.Label(new Rect(anglePosition.x, Screen.height - anglePosition.y, 20, 0), 
                " " + angle, guiTextStyle);

            
            // Angle i is drawn at targets[i-1], the point where light enters medium i, so the last
            // target gets no label from this loop.
            for (int i = 1; i < medium_anglesOut.Length ; i++)
            {
                int angleOut = (int)(medium_anglesOut[i] * 180 / Mathf.PI);
                Vector3 objectPosition = Camera.main.WorldToScreenPoint(targets[i-1]);

                GUI.Label(new Rect(objectPosition.x, Screen.height - objectPosition.y, 20, 0), " " + angleOut, guiTextStyle);
            }

            // OnGUI can run several times a frame; anglesCount falls by one a boundary, so the
            // lines and dots are made on the first call only.
            for (int i=0;i<targets.Length && anglesCount > 0; i++)
            {
                // The LineRenderer runs from one unit left to one unit right of the target at z =
                // -2, and the dot sits 0.3 right and 0.05 above that point.
                GameObject line = Instantiate(linePrefab, new Vector3(targets[i].x, targets[i].y, 2), Quaternion.identity);
                LineRenderer lineRenderer = line.GetComponent<LineRenderer>();
                lineRenderer.SetPosition(0, new Vector3(targets[i].x - 1, targets[i].y , -2));
                lineRenderer.SetPosition(1, new Vector3(targets[i].x + 1, targets[i].y, -2));
                Instantiate(dotPrefab, new Vector3(targets[i].x + 0.3f, targets[i].y + 0.05f, -2), Quaternion.identity);
                anglesCount--;

            }
            
        }
    }
}
