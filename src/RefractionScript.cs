using UnityEngine;
using UnityEngine.SceneManagement;
// class for the main refaction scene
public class RefractionScript : MonoBehaviour
{

    private Transform transform; // transform class for the ray
    public Camera camera;
    // private element to initialze
    private Vector3 targetPosition;
    private Vector3 targetPositionWorld;
    private Vector3 initalPosition;

    // gui objects to initialize
    public GUIStyle guiStyle;
    public GUIStyle guiTextStyle;

    // prefab to initialize
    public GameObject oilPrefab;
    public GameObject waterPrefab;
    public GameObject airPrefab;
    public GameObject glassPrefab;
    public GameObject ethanolPrefab;
    public GameObject sugarSolutionPrefab;
    public GameObject saltSolutionPrefab;
    public GameObject titaniumPrefab;
    public GameObject ray; // ray object
    public GameObject reflectedRayPrefab;
    public GameObject dotPrefab;
    public GameObject linePrefab;
    public GameObject canvas;
    public GameObject canvas2;
    public GameObject ErrorPanel;
    public GameObject outOfBoundsPanel;
    public GameObject refractedDot;
    public GameObject reflectedDot;
    public GameObject reflectedCanvas;
    public GameObject refractedCanvas;
    private GameObject[] reflectionPrefabs;
    public GameObject[] Prefabs;

    // public vars to initialize
    private float[] medium_n = new float[4];
    public bool dost;
    private float[] medium_anglesIn;
    private float[] medium_anglesOut;
    private bool draw;
    private bool doneAngles;
    private bool errorFlag;
    private bool alreadySet;
    private bool stopDrawingLine;
    private float medium_width;
    private float step;
    private float borderPosition;
    private int mediumCount;
    private int counter;
    private int targetIndex;
    private int anglesCount;
    private bool clickable = true;
    private float screenHeight = Screen.height;
    private float screenWidth = Screen.width;
    private float yPosition = 3.5f;
    private float yScale = 7f;
    private float speed = 5f;
    private Vector3[] targets;
    private Vector3[] targetsReflection;
    private BackScript backScript;
    private Vector3 screenPoint;
	private Vector3 offset;
    private bool buttonsFlag;
    private bool buttonFlagTani;

    // this method to count the mediums that the user pick from the option scene
    //based on the count we plot the different scene for the geiven mediums
    private int countMedium()
    {
        for (int i = 0; i < medium_n.Length; i++)
        {
            // -1 marks an empty slot. mediumCount is a field, so a second call would add to the
            // earlier total.
            if (medium_n[i] != -1)
            {
                mediumCount++;
            }
        }
        return mediumCount; // retrun the medium count 
    }

    //method to plot the scene of 2 mediums

    private void twoMediumScene()
    {
    // based on the user medium choices we place a prefab medium rectangle object to the given place
        for (int i = 0; i < medium_n.Length; i++)
        {
            if (medium_n[i] != -1)
            {
                // Media are matched by exact float equality against the same literals refractiveIndex
                // returns, so both lists must change together.
                if (medium_n[i] == 1)
                {
                   
                    airPrefab.transform.localScale = new Vector3(7f, yScale, 0.2f);
                    // For two media each block is 7 wide and centred at 7 and 14, putting their
                    // shared boundary at x = 10.5, the borderPosition.
                    Prefabs[i] = Object.Instantiate(airPrefab, new Vector3((i * 7) + 7, yPosition, 2f), Quaternion.identity);
                }
                else if (medium_n[i] == 1.52f)
                {
                   
                   glassPrefab.transform.localScale = new Vector3(7f, yScale, 0.2f);
                    Prefabs[i] = Object.Instantiate(glassPrefab, new Vector3((i * 7) + 7, yPosition, 2f), Quaternion.identity);
                }
                else if (medium_n[i] == 1.33f)
                {
                   waterPrefab.transform.localScale = new Vector3(7f, yScale, 0.2f);
                    Prefabs[i] = Object.Instantiate(waterPrefab, new Vector3((i * 7) + 7, yPosition, 2f), Quaternion.identity);
                }
                else if (medium_n[i] == 1.47f)
                {
                    oilPrefab.transform.localScale = new Vector3(7f, yScale, 0.2f);
                    Prefabs[i] = Object.Instantiate(oilPrefab, new Vector3((i * 7) + 7, yPosition, 2f), Quaternion.identity);
                }
                else if (medium_n[i] == 1.36f)
                {
                   ethanolPrefab.transform.localScale = new Vector3(7f, yScale, 0.2f);
                   Prefabs[i] = Object.Instantiate(ethanolPrefab, new Vector3((i * 7) + 7, yPosition, 2f), Quaternion.identity);
                }
                else if (medium_n[i] == 1.4774f)
                {
                   sugarSolutionPrefab.transform.localScale = new Vector3(7f, yScale, 0.2f);
                   Prefabs[i] = Object.Instantiate(sugarSolutionPrefab, new Vector3((i * 7) + 7, yPosition, 2f), Quaternion.identity);
                }
                else if (medium_n[i] == 1.516f)
                {
                   saltSolutionPrefab.transform.localScale = new Vector3(7f, yScale, 0.2f);
                   Prefabs[i] = Object.Instantiate(saltSolutionPrefab, new Vector3((i * 7) + 7, yPosition, 2f), Quaternion.identity);
                }
                else if (medium_n[i] == 2.614f)
                {
                    titaniumPrefab.transform.localScale = new Vector3(7f, yScale, 0.2f);
                    Prefabs[i] = Object.Instantiate(titaniumPrefab, new Vector3((i * 7) + 7, yPosition, 2f), Quaternion.identity);
                }
            }
        }
    }
    //method to plot the scene of 3 mediums
    private void threeMediumScene()
    {
        for (int i = 0; i < medium_n.Length; i++)
        {
            if (medium_n[i] != -1)
            {
                if (medium_n[i] == 1)
                {
                    airPrefab.transform.localScale = new Vector3(6f, yScale, 0.2f);
                    // For three media blocks are 6 wide centred at 4, 10 and 16, putting the first
                    // boundary at x = 7.
                    Prefabs[i] = Object.Instantiate(airPrefab, new Vector3((i * 6) + 4, yPosition, 2f), Quaternion.identity);
                }
                else if (medium_n[i] == 1.52f)
                {
                   glassPrefab.transform.localScale = new Vector3(6f, yScale, 0.2f);
                    Prefabs[i] = Object.Instantiate(glassPrefab, new Vector3((i * 6) + 4, yPosition, 2f), Quaternion.identity);
                }
                else if (medium_n[i] == 1.33f)
                {
                   waterPrefab.transform.localScale = new Vector3(6f, yScale, 0.2f);
                    Prefabs[i] = Object.Instantiate(waterPrefab, new Vector3((i * 6) + 4, yPosition, 2f), Quaternion.identity);
                }
                else if (medium_n[i] == 1.47f)
                {
                    oilPrefab.transform.localScale = new Vector3(6f, yScale, 0.2f);
                    Prefabs[i] = Object.Instantiate(oilPrefab, new Vector3((i * 6) + 4, yPosition, 2f), Quaternion.identity);
                }
                else if (medium_n[i] == 1.36f)
                {
                   ethanolPrefab.transform.localScale = new Vector3(6f, yScale, 0.2f);
                   Prefabs[i] = Object.Instantiate(ethanolPrefab, new Vector3((i * 6) + 4, yPosition, 2f), Quaternion.identity);
                }
                else if (medium_n[i] == 1.4774f)
                {
                   sugarSolutionPrefab.transform.localScale = new Vector3(6f, yScale, 0.2f);
                   Prefabs[i] = Object.Instantiate(sugarSolutionPrefab, new Vector3((i * 6) + 4, yPosition, 2f), Quaternion.identity);
                }
                else if (medium_n[i] == 1.516f)
                {
                   saltSolutionPrefab.transform.localScale = new Vector3(6f, yScale, 0.2f);
                   Prefabs[i] = Object.Instantiate(saltSolutionPrefab, new Vector3((i * 6) + 4, yPosition, 2f), Quaternion.identity);
                }
                else if (medium_n[i] == 2.614f)
                {
                    titaniumPrefab.transform.localScale = new Vector3(6f, yScale, 0.2f);
                    Prefabs[i] = Object.Instantiate(titaniumPrefab, new Vector3((i * 6) + 4, yPosition, 2f), Quaternion.identity);
                }
            }
            
        }
    }
    // method to plot the scene of 4 mediums
    private void fourMediumScene()
    {
        for (int i = 0; i < medium_n.Length; i++)
        {

            if (medium_n[i] != -1)
            {
                if (medium_n[i] == 1)
                {
                  
                    airPrefab.transform.localScale = new Vector3(5f, yScale, 0.2f);
                    // For four media blocks are 5 wide centred at 2.5, 7.5, 12.5 and 17.5, putting
                    // the first boundary at x = 5.
                    Prefabs[i] = Object.Instantiate(airPrefab, new Vector3((i * 5) + 2.5f, yPosition, 2f), Quaternion.identity);
                }
                else if (medium_n[i] == 1.52f)
                {
                   glassPrefab.transform.localScale = new Vector3(5f, yScale, 0.2f);
                    Prefabs[i] = Object.Instantiate(glassPrefab, new Vector3((i * 5) + 2.5f, yPosition, 2f), Quaternion.identity);
                }
                else if (medium_n[i] == 1.33f)
                {
                    waterPrefab.transform.localScale = new Vector3(5f, yScale, 0.2f);
                    Prefabs[i] = Object.Instantiate(waterPrefab, new Vector3((i * 5) + 2.5f, yPosition, 2f), Quaternion.identity);
                }
                else if (medium_n[i] == 1.47f)
                {
                   oilPrefab.transform.localScale = new Vector3(5f, yScale, 0.2f);
                    Prefabs[i] = Object.Instantiate(oilPrefab, new Vector3((i * 5) + 2.5f, yPosition, 2f), Quaternion.identity);
                }
                else if (medium_n[i] == 1.36f)
                {
                    ethanolPrefab.transform.localScale = new Vector3(5f, yScale, 0.2f);
                   Prefabs[i] = Object.Instantiate(ethanolPrefab, new Vector3((i * 5) + 2.5f, yPosition, 2f), Quaternion.identity);
                }
                else if (medium_n[i] == 1.4774f)
                {
                   sugarSolutionPrefab.transform.localScale = new Vector3(5f, yScale, 0.2f);
                   Prefabs[i] = Object.Instantiate(sugarSolutionPrefab, new Vector3((i * 5) + 2.5f, yPosition, 2f), Quaternion.identity);
                }
                else if (medium_n[i] == 1.516f)
                {
                    saltSolutionPrefab.transform.localScale = new Vector3(5f, yScale, 0.2f);
                    Prefabs[i] = Object.Instantiate(saltSolutionPrefab, new Vector3((i * 5) + 2.5f, yPosition, 2f), Quaternion.identity);
                }
                else if (medium_n[i] == 2.614f)
                {
                    titaniumPrefab.transform.localScale = new Vector3(5f, yScale, 0.2f);
                    Prefabs[i] = Object.Instantiate(titaniumPrefab, new Vector3((i * 5) + 2.5f, yPosition, 2f), Quaternion.identity);
                }
            }
        }
        Debug.Log("BAL3AABBBBB =  ");

    }
    // init the prefabs array that contain the user mediums
    private void initPrefabs()
    {
        // Stores the prefab assets themselves, not scene instances, unlike the scene-building
        // methods.
        for (int i = 0; i < medium_n.Length; i++)
        {
            if (medium_n[i] != -1)
            {
                if (medium_n[i] == 1)
                {
                    Prefabs[i] = airPrefab;
                }
                else if (medium_n[i] == 1.52f)
                {
                    Prefabs[i] = glassPrefab;
                }
                else if (medium_n[i] == 1.33f)
                {
                    Prefabs[i] = waterPrefab;
                }
                else if (medium_n[i] == 1.47f)
                {
                    Prefabs[i] = oilPrefab;
                }
                else if (medium_n[i] == 1.36f)
                {
                    Prefabs[i] = ethanolPrefab;
                }
                else if (medium_n[i] == 1.4774f)
                {
                    Prefabs[i] = sugarSolutionPrefab;
                }
                else if (medium_n[i] == 1.516f)
                {
                    Prefabs[i] = saltSolutionPrefab;
                }
                else if (medium_n[i] == 2.614f)
                {
                    Prefabs[i] = titaniumPrefab;
                }
                Debug.Log("Prefab inserted is =>  " + Prefabs[i]);
            }
        }
    }
    // a method to intialize the variable that mentioned before
    private void initialization()
    {
        // This is the same array the options object holds, not a copy, so writes here change it
        // too.
        medium_n = OptionsScript.Instance.medium_n;
        int count = countMedium();
        // prefab initialization based on the medium count
        Prefabs = new GameObject[mediumCount];
        // Only 2, 3 or 4 media set up the scene; any other count leaves borderPosition and the
        // width at zero.
        switch(count)
        {
            case 2:
                ray.transform.position = new Vector3(3.5f, ray.transform.position.y, ray.transform.position.z);
                initalPosition = ray.transform.position;
                // defined border because the limit of ray is great in the two mediums method so we need to change the border with at this case with 10.5
                borderPosition = 10.5f;
                medium_width = 7f;
                twoMediumScene();
                break;
            case 3:
                /* we placed the ray differently based on the medium count to support the
                the mediui wich height is 7, it will not convenient for the ray placing with the intial point x = 0*/
                ray.transform.position = new Vector3(1f, ray.transform.position.y, ray.transform.position.z);
                initalPosition = ray.transform.position;
                borderPosition = 7f;
                medium_width = 6f;
                threeMediumScene();
                break;
            case 4:
                ray.transform.position = new Vector3(0, ray.transform.position.y, ray.transform.position.z);
                initalPosition = ray.transform.position;
                borderPosition = 5f;
                medium_width = 5f;
                fourMediumScene();
                break;

        }
        // initialize the angle array for each medium and place the first inital angle to 45 degrees
        medium_anglesIn = new float[mediumCount];
        // Default entry angle of 45 degrees in radians, replaced once the user clicks.
        medium_anglesIn[0] = ((45f * Mathf.PI) / 180f);
        medium_anglesOut = new float[medium_anglesIn.Length];
        // initialize the array for the target based on the medium count
        targets = new Vector3[mediumCount];
        targetsReflection = new Vector3[mediumCount];
        this.anglesCount = mediumCount;
        reflectionPrefabs = new GameObject[mediumCount];
    }

    // Start is called before the first frame update
    void Start()
    {

        dost = false;
        alreadySet = false;
        clickable = true;
        initialization();
        transform = GetComponent<Transform>();
        // Every target starts at the ray's own position so the movement code has valid points
        // before any click.
        targetPositionWorld = transform.position;
        for (int i = 0; i < targets.Length; i++)
        {
            targets[i] = transform.position;
        }
        canvas.active = true;
        canvas2.active = true;
        counter = 0;
        // Run once with the 45-degree default so the angle arrays are filled before the first
        // click.
        calculateAngles();
        dotPrefab.transform.position = transform.position;
        ErrorPanel.SetActive(false);
        outOfBoundsPanel.SetActive(false);
        reflectedCanvas.SetActive(false);
        refractedCanvas.SetActive(false);
        reflectedDot.SetActive(false);
        refractedDot.SetActive(false);
        backScript = GameObject.FindGameObjectWithTag("backBtn").GetComponent<BackScript>();
       
    }

    // method to calculate angle based on the snell's law
    void calculateAngles()
    {
        // angle based on the snell's law
        for(int i = 0; i < mediumCount - 1; i++)
        {
            // Snell's law: sin(out) = n1·sin(in)/n2. From air at 45 degrees into glass gives
            // 0.707/1.52 ≈ 0.465, about 27.7 degrees. A ratio above 1 makes Asin return NaN.
            medium_anglesOut[i] = (float)(System.Math.Asin((medium_n[i]*System.Math.Sin(medium_anglesIn[i])) / medium_n[i + 1]));
            // Boundaries are parallel, so the exit angle of one medium is the entry angle of the
            // next.
            medium_anglesIn[i + 1] = medium_anglesOut[i];
        }
        // The last medium has no further boundary, so its exit angle copies the previous one; this
        // needs at least two media.
        medium_anglesOut[mediumCount - 1] = medium_anglesOut[mediumCount - 2];
    }

    // function to draw the ray
    void drawRays()
    {
        for (int i = 1; i < targets.Length; i++)
        {
            Vector3 temp;
            temp.x = targets[i - 1].x + medium_width;
            // Each next point is one medium width to the right, risen by tan of the ray's angle in
            // medium i times the width; at 30 degrees and width 5 that is about 2.89.
            temp.y = targets[i - 1].y + (float)System.Math.Tan(medium_anglesOut[i - 1]) * medium_width;
            temp.z = 0f;
            targets[i] = temp;
            this.reflectionPrefabs[i] = Instantiate(this.reflectedRayPrefab, targets[i], Quaternion.identity);
        }
    }
    // function to draw the ray in the reflection case
    void drawRaysReflection()
    {
        for (int i = 0; i < targetsReflection.Length; i++)
        {
            Vector3 temp;
            // The reflected point mirrors the refracted one horizontally by going a medium width
            // to the left.
            temp.x = targets[i].x - medium_width;
            temp.y = targets[i].y + (float)System.Math.Tan(medium_anglesOut[i]) * medium_width;
            temp.z = 0f;
            targetsReflection[i] = temp;
        }
    }
    // a function to close the error pop up
    public void removePopUp()
    {
        ErrorPanel.SetActive(false);
        outOfBoundsPanel.SetActive(false);
        alreadySet = false;
        clickable = true;
        // Reloading the scene resets every field and destroys the rays and markers that were
        // spawned.
        Application.LoadLevel(Application.loadedLevel); // load the scene to start a new calculation
    }

    // Update is called once per frame
    void Update()
    {
        // step offset for plot movement
        step = speed * Time.deltaTime;
        // check if the user make a mistake or not (mouse click == true)
        if (clickable == true)
        {
            // Both checks test the same left-button press in the frame it goes down.
            if (Input.GetKeyDown(KeyCode.Mouse0)&&(Input.GetMouseButtonDown(0)))
            {
                targetPosition.x = Input.mousePosition.x;
                targetPosition.y = Input.mousePosition.y;
                // instialize the target position by a correspond mouse click
                targetPositionWorld = camera.ScreenToWorldPoint(targetPosition);
                targetPositionWorld.z =  0f;
                targets[0] = targetPositionWorld;
                // offset to let the user click in the rect box and check if it works or not by offset that recalculate dependes on a medium
                float offSet = 0;
                if (mediumCount == 2)
                {
                    offSet = 1.05f;
                } else if (mediumCount == 3)
                {
                    offSet = 0.75f;
                }
                else if (mediumCount == 4)
                {
                    offSet = 0.55f;
                }
                // if statement to check x area to the ray can move
                if (targets[0].x > borderPosition + 0.2f || targets[0].x < borderPosition - 0.2f)
                {
                    // to check dynamiclly if the user click in the left circle the ray will be reflected 

                    if (targets[0].x > (borderPosition + ((medium_width * (mediumCount - 2))) + medium_width * offSet) && targets[0].y > yScale)
                    {
                        Debug.Log("FO2");
                        clickable = false;
                        dost = true;
                    } else if (!dost)
                    { // to pop up the error panell in case of click in the wrong place
                        Debug.Log("innnnnnnnBUtton");
                        ErrorPanel.SetActive(true);
                        clickable = false;
                    }
                }
                else // initialize the first inital angle based on the mouse click and draw rays
                 { // calculate first angle member based on the mouse position
                    // The entry angle comes from the click height over one medium width; a click
                    // level with the ray gives 0.
                    medium_anglesIn[0] = (float)System.Math.Atan((targetPositionWorld.y - (transform.position.y)) / medium_width);
                    //instantiate the reflection prefab 
                    this.reflectionPrefabs[0] = Instantiate(this.reflectedRayPrefab, this.targets[0], Quaternion.identity);
                    // Angles must be recalculated before drawRays because the target positions
                    // depend on the exit angles.
                    calculateAngles();
                    // Past the critical angle (total internal reflection) no ray goes on and Asin's NaN
                    // reaches the last exit angle, so the ray stays and the out-of-bounds warning opens.
                    if (float.IsNaN(medium_anglesOut[mediumCount - 1]))
                    {
                        clickable = false;
                        outOfBoundsPanel.SetActive(true);
                        return;
                    }
                    doneAngles = true;
                    // draw the rays and their reflections
                    drawRays();
                    drawRaysReflection();
                    clickable = false;
                draw = true;
                    GUI.enabled = false;
                    canvas.active = false;
                    // open the canvas that will hold the text 
                    canvas2.active = true;
                reflectedCanvas.SetActive(true);
                refractedCanvas.SetActive(true);
                reflectedDot.SetActive(true);
                refractedDot.SetActive(true);
            }
           }
        }
        // movment based on the targets vector user angles and the step to simulate the ray movement and refrection process
        if (draw && !stopDrawingLine)
        {   Debug.Log("gowa draw");
            // The current segment is picked from the ray's x against each target's x, so the
            // targets must rise in x from left to right.
            if (transform.position.x >= 0 && transform.position.x < targets[0].x)
            {
                targetIndex = 0;
                transform.position = Vector3.MoveTowards(transform.position, targets[0], step);
            } else if (transform.position.x >= targets[0].x && transform.position.x < targets[1].x)
            {
                targetIndex = 1;
                transform.position = Vector3.MoveTowards(transform.position, targets[1], step);
                reflectionPrefabs[0].transform.position = Vector3.MoveTowards(reflectionPrefabs[0].transform.position, targetsReflection[0], step);
            }
            else if (transform.position.x >= targets[1].x && transform.position.x < (targets[1].x + medium_width))
            {
                targetIndex = 2;
                reflectionPrefabs[1].transform.position = Vector3.MoveTowards(reflectionPrefabs[1].transform.position, targetsReflection[1], step);
                // Min keeps the index inside targets, so with fewer media the ray rests at its last target
                transform.position = Vector3.MoveTowards(transform.position, targets[System.Math.Min(2, mediumCount - 1)], step);
            }
            // if the the count medium not equal to 2 we will moving more the ray into the other medium
            else if (transform.position.x >= targets[2].x && transform.position.x < (targets[2].x + medium_width))
            {
                targetIndex = 3;
                reflectionPrefabs[2].transform.position = Vector3.MoveTowards(reflectionPrefabs[2].transform.position, targetsReflection[2], step);
                transform.position = Vector3.MoveTowards(transform.position, targets[System.Math.Min(3, mediumCount - 1)], step);
            }
            else
            {
                reflectionPrefabs[3].transform.position = Vector3.MoveTowards(reflectionPrefabs[3].transform.position, targetsReflection[3], step);
            }
        }
        // if the user input in an angle that the ray exit the scene return a warning and initialize a new calculation
        if (transform.position.y < -0.5f || transform.position.y > 7.5f)
        {
            this.stopDrawingLine = true;
            this.alreadySet = true;
            Debug.Log("ana msh ana");
        }
        // alreadySet makes the panel open only once per exit, since the flag is cleared right
        // after.
        if (alreadySet == true) {
            this.outOfBoundsPanel.SetActive(true);
            this.alreadySet = false;
        }
      
    }
    // for the GUIs
    void OnGUI()
    {
        // check for initialization for the gui rectangle area
        float leftX = 0;
        float rightX = 0;
        // These click-area edges sit 0.3, 0.2 and 0.2 world units either side of the
        // borderPositions 10.5, 7 and 5.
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
        // for the top left corner of the click area
		Vector3 topLeft = new Vector3(leftX - 0.2f, yScale + 0.2f, 0);
        // for the bottom right corner of the click area
        Vector3 bottomRight = new Vector3(rightX + 0.2f, -0.2f, 0);
        // to covert the world point to screen poin to be able to plot it in the canvas
        Vector3 topLeftScreen = Camera.main.WorldToScreenPoint(topLeft);
        Vector3 bottomRightScreen = Camera.main.WorldToScreenPoint(bottomRight);
        float width = (bottomRightScreen.x - topLeftScreen.x);
        // Screen y grows upward while GUI y grows downward, so the top edge is flipped against Screen.height.
        float height = (topLeftScreen.y - bottomRightScreen.y);
        // to plot the rect based on the edges of vector and sizes
        if (clickable == true)
        {
            GUI.Box(new Rect(topLeftScreen.x, Screen.height - topLeftScreen.y, width, height), string.Empty, guiStyle);
        }
        
        if (doneAngles == true && !stopDrawingLine)
        {
            // Angles are stored in radians and converted to whole degrees for display, cut off
            // rather than rounded.
            int angle = (int)((medium_anglesOut[0] * 180f) / Mathf.PI);
            Vector3 anglePosition = Camera.main.WorldToScreenPoint(initalPosition);
            GUI.Label(new Rect(anglePosition.x, Screen.height - anglePosition.y, 20f, 0f), " "+angle, guiTextStyle);
            for (int i = 0; i < medium_anglesOut.Length - 1; i++)
            {
                int angleOut = (int)((medium_anglesOut[i] * 180f) / Mathf.PI);
                // Each medium prefab is expected to have at least three TextMesh children; the
                // third shows the angles.
                TextMesh[] children = Prefabs[i].GetComponentsInChildren<TextMesh>();
                if (i == 0)
                {
                    // at inital time only i place a exit angle without entry angle
                    children[2].text = "Exit Angle = " + angleOut;
                } else
                {
                    // for the other plots i dynamiclly places the entry as well
                    children[2].text = "Entry Angle = " + (int)((medium_anglesIn[i] * 180f) / Mathf.PI) + "\nExit Angle = " + angleOut;
                }
            }
            // special case for the last medium
            TextMesh[] temp = Prefabs[medium_anglesOut.Length - 1].GetComponentsInChildren<TextMesh>();
            temp[2].text = "Entry Angle = " + (int)((medium_anglesIn[medium_anglesOut.Length - 1] * 180f) / Mathf.PI);
            // to initialize the dot and lines that will place in the text with prefabs
            // anglesCount falls by one a target, so the lines and dots are made on the first pass only.
            for (int i = 0; i < targets.Length && this.anglesCount > 0; i++)
            {
                GameObject line = Instantiate(linePrefab, new Vector3(targets[i].x, targets[i].y, 2), Quaternion.identity);
                LineRenderer lineRenderer = line.GetComponent<LineRenderer>();
                lineRenderer.SetPosition(0, new Vector3(targets[i].x - 1, targets[i].y, -2));
                lineRenderer.SetPosition(1, new Vector3(targets[i].x + 1, targets[i].y, -2));
                Instantiate(this.dotPrefab, new Vector3(targets[i].x + 0.3f, targets[i].y + 0.05f, -2f), Quaternion.identity);
                anglesCount -= 1;
            }
           
        }
    }
}
