/*
 * Runs a 16x16 grid puzzle as a state machine. Entering Spawn generates a puzzle, builds the cell
 * objects, restores any saved game and then moves to Playing. Setting currentState runs the old
 * state's ExitState and the new state's EnterState, and each frame the current state's Update
 * runs, so which panels are shown follows the state. Three Sudoko grids are kept: the solution,
 * the given cells and the player's entries. CellUI clicks choose the cell that keyboard or keypad
 * input writes to. Progress goes to PlayerPrefs on destroy and before each new game, and
 * completion is reported through KongregateAPI and HexDB.
 */
using UnityEngine;
using System.Collections;

public class AndroidGameControl : StateMachineBehaviourEx
{
	
    /// <summary>
    /// The base class builds method names such as Playing_Update from these member names, so
    /// renaming a member means renaming its methods too.
    /// </summary>
    public enum AndroidGameControlStates
    {
        Spawn,
        Creating,
        Playing,
        GameOver,
        Help
    }


    /// <summary>
    /// Cell objects indexed [x, y]; loops fill and read it up to KeyCount, so KeyCount above 16
    /// would run past its bounds.
    /// </summary>
    private GameObject[,] grid = new GameObject[16,16];
    /// <summary>
    /// The solution; Playing_Update compares the player's grid to it by string form.
    /// </summary>
    private Sudoko CompletedGrid;
    /// <summary>
    /// Cells set here are the givens: they get the StartingCell colour and CellSelected refuses
    /// them.
    /// </summary>
    private Sudoko StartingGrid;
    /// <summary>
    /// The player's working grid, edited by input and drawn every frame by UpdateDisplayValues.
    /// </summary>
    private Sudoko CurrentGrid;
    /// <summary>
    /// Width and height of one cell in GridPanel local units, used by createCells for layout.
    /// </summary>
    public int CellSize;

    public GameObject CellPrefab;
    public GameObject GridPanel;
    public GameObject generatingPanel;
    public GameObject HelpPanel;
    public GameObject GameOverPanel;

    public Color StartingCell;
    public Color UserCell;

    public UILabel durationLabel;

    /// <summary>
    /// int.MaxValue in both coordinates means no cell is selected; code that hides the highlight
    /// checks for it first.
    /// </summary>
    private int selectedGridX = int.MaxValue;
    private int selectedGridY = int.MaxValue;

    /// <summary>
    /// Numbers of cells GenerateSolverable removes for each difficulty.
    /// </summary>
    public int BeginnerRemove = 20;
    public int EasyRemove = 90;
    public int NormalRemove = 120;
    
    /// <summary>
    /// Seconds spent on the current puzzle: reset by generate, restored by Load, sent on
    /// completion.
    /// </summary>
    private float duration;

    private KongregateAPI kongregate;

    private int CellRemoveCount;
    /// <summary>
    /// Set true by generate; GenerateNewGame spins until it is.
    /// </summary>
    private bool finishedGenerating;

    protected override void OnAwake()
    {
    }

    // Use this for initialization
    void Start()
    {
        // GameObject.Find returns null when no object has this name, and this line then throws.
        kongregate = GameObject.Find("KongregateAPI").GetComponent<KongregateAPI>();
        // Setting the state runs Spawn_EnterState, which sets up the first game.
        currentState = AndroidGameControlStates.Spawn;
    }

    void Spawned()
    {
        currentState = AndroidGameControlStates.Spawn;
    }

    void OnDestroy()
    {
        // Saving here keeps the player's progress when the object is destroyed.
        Save();
    }

    #region FSM
    #region Spawn
    IEnumerator Spawn_EnterState()
    {
        // Runs before createCells, which reads CompletedGrid.KeyCount to know how many cells to
        // make.
        GenerateNewGame(EasyRemove);
        createCells();
        // Runs after the cells exist because it recolours them; when a save is present, it
        // replaces the puzzle just generated.
        Load();

        // GenerateNewGame has already switched to Creating, so this leaves Creating for Playing.
        currentState = AndroidGameControlStates.Playing;
        yield return new WaitForEndOfFrame();
    }
    #endregion

    #region Playing
    IEnumerator Playing_EnterState()
    {
        GridPanel.SetActive(true);
        HelpPanel.SetActive(false);
        GameOverPanel.SetActive(false);
        SetGridCellColor();

        // Started on every entry to Playing, including the return from Help.
        StartCoroutine(HexDB.CheckUser(KongregateAPI.UserID, KongregateAPI.UserName));

        yield return new WaitForEndOfFrame();
    }

    void Playing_Update()
    {
        //Increment timer
        duration += Time.deltaTime;
        // Labels refresh every frame. The game ends only when UnSolved is 0 and CurrentGrid's
        // string equals CompletedGrid's. Typed keys reach a cell only when one is selected, since
        // the int.MaxValue sentinel fails the KeyCount test.
        UpdateDisplayValues();

        //Check solved state
        if (CurrentGrid.UnSolved == 0)
            if (CurrentGrid.ToString().Equals(CompletedGrid.ToString()))
                currentState = AndroidGameControlStates.GameOver;

        //Display time
        durationLabel.text = ((int)duration / 60).ToString("D2") + ":";
        // Appends the seconds to the minutes; for example, duration 125.7 gives 125 / 60 = 2 and
        // 125 % 60 = 5, shown as 02:05.
        durationLabel.text += ((int)duration % 60).ToString("D2");

        //Check key input
        if (Input.inputString.Length > 0)
            if (selectedGridY <= CurrentGrid.KeyCount)
                ValueEntered(selectedGridX, selectedGridY, Input.inputString.ToLower()[0]);

    }

    IEnumerator Playing_ExitState()
    {
        // The next state's EnterState decides what is shown after the grid is hidden.
        GridPanel.SetActive(false);

        yield return new WaitForEndOfFrame();
    }
    #endregion

    #region Creating
    void Creating_Update()
    {
        //Still waiting to build
    }

    IEnumerator Creating_EnterState()
    {
        // Only the generating panel shows while a puzzle is built; generate swaps the grid back
        // in.
        GridPanel.SetActive(false);
        HelpPanel.SetActive(false);
        GameOverPanel.SetActive(false);
        generatingPanel.SetActive(true);

        yield return new WaitForEndOfFrame();
    }

    IEnumerator Creating_ExitState()
    {

        yield return new WaitForEndOfFrame();
    }
    #endregion

    #region Help
    IEnumerator Help_EnterState()
    {
        GridPanel.SetActive(false);
        HelpPanel.SetActive(true);
        GameOverPanel.SetActive(false);

        yield return new WaitForEndOfFrame();
    }

    IEnumerator Help_ExitState()
    {
        // Playing_EnterState sets the panels again right after this.
        GridPanel.SetActive(true);
        HelpPanel.SetActive(false);

        yield return new WaitForEndOfFrame();
    }
    #endregion

    #region GameOver
    IEnumerator GameOver_EnterState()
    {
       
        GameOverPanel.SetActive(true);
        HelpPanel.SetActive(false);
        GridPanel.SetActive(false);
        // Completion is reported, then HexDB gets the user id, the givens' string and the elapsed
        // seconds.
        kongregate.CompletedAnyGame();
        StartCoroutine(HexDB.KongComplete(KongregateAPI.UserID, StartingGrid.ToString(), duration.ToString()));
        yield return new WaitForEndOfFrame();
    }
    #endregion
    #endregion

    #region Save and Load
    public void Save()
    {
        // Load reads back the same four keys.
        PlayerPrefs.SetString("SavedCompletedGrid", CompletedGrid.ToString());
        PlayerPrefs.SetString("SavedStartingGrid", StartingGrid.ToString());
        PlayerPrefs.SetString("SavedCurrentGrid", CurrentGrid.ToString());
        PlayerPrefs.SetFloat("SavedDuration", duration);
    }

    public void Load()
    {
        // Only this key is checked; the other three are read as Save writes them together.
        if (PlayerPrefs.HasKey("SavedCompletedGrid"))
        {
            CompletedGrid = new Sudoko(true, PlayerPrefs.GetString("SavedCompletedGrid"));
            StartingGrid = new Sudoko(true, PlayerPrefs.GetString("SavedStartingGrid"));
            // Built from the preset and then filled with the saved entries.
            CurrentGrid = new Sudoko(true, Sudoko.Presets.Basic16x16);
            CurrentGrid.Load(PlayerPrefs.GetString("SavedCurrentGrid"));
            duration = PlayerPrefs.GetFloat("SavedDuration");

            SetGridCellColor();

            //Clear selected cell
            if (selectedGridY != int.MaxValue)
                grid[selectedGridX, selectedGridY].GetComponentInChildren<UISprite>().enabled = false;

            // A loaded game starts with no cell selected.
            selectedGridX = int.MaxValue;
            selectedGridY = int.MaxValue;
        }
        else
        {
            Debug.Log("No Saved Game to Load");
        }
    }
    #endregion

    #region Events
    public void StartBeginner()
    {
        // Stores the game in progress before it is replaced.
        Save();
        GenerateNewGame(BeginnerRemove);

        // Sends the new solution, the givens and the difficulty name.
        StartCoroutine(HexDB.SavePuzzel(CompletedGrid.ToString(), StartingGrid.ToString(), "Beginner"));

        // Leaves the Creating state entered inside GenerateNewGame, so Playing_EnterState shows
        // and recolours the grid.
        currentState = AndroidGameControlStates.Playing;
    }

    public void StartEasy()
    {
        Save();
        GenerateNewGame(EasyRemove);

        StartCoroutine(HexDB.SavePuzzel(CompletedGrid.ToString(), StartingGrid.ToString(), "Easy"));

        currentState = AndroidGameControlStates.Playing;
    }

    public void StartNormal()
    {
        Save();
        GenerateNewGame(NormalRemove);

        StartCoroutine(HexDB.SavePuzzel(CompletedGrid.ToString(), StartingGrid.ToString(), "Normal"));

        currentState = AndroidGameControlStates.Playing;
    }


    public void Help()
    {
        // Opens Help from any other state, and returns to Playing from Help.
        if ((AndroidGameControlStates)currentState != AndroidGameControlStates.Help)
        {
            currentState = AndroidGameControlStates.Help;
        }
        else
        {
            currentState = AndroidGameControlStates.Playing;
        }
    }

    public void ValueEntered(int x, int y, char val)
    {
        // Passes the character unchanged; Playing_Update lowercases keyboard input before calling.
        CurrentGrid.UserEntry(x, y, val);
    }

    public void KeypadPressed(string content)
    {
        if ((AndroidGameControlStates)currentState == AndroidGameControlStates.Playing)
        {
            // One-character strings are values, and "Clear" empties the cell.
            if (content.Length == 1)
            {
                CurrentGrid.UserEntry(selectedGridX, selectedGridY, content[0]);
            }
            if (content == "Clear")
            {
                CurrentGrid.ClearCell(selectedGridX, selectedGridY);
            }
        }
    }

    /// <summary>
    /// Given cells cannot be selected; otherwise the old highlight sprite is hidden and the new one
    /// shown.
    /// </summary>
    public void CellSelected(int x, int y)
    {
        //Disable starting cells
        if (!StartingGrid.Grid[x, y].isSet)
        {
            if (selectedGridY != int.MaxValue)
                grid[selectedGridX, selectedGridY].GetComponentInChildren<UISprite>().enabled = false;

            selectedGridX = x;
            selectedGridY = y;

            grid[selectedGridX, selectedGridY].GetComponentInChildren<UISprite>().enabled = true;
        }
    }

    #endregion

    #region Internal
    /// <summary>
    /// Builds a new puzzle before returning; callers then switch to Playing.
    /// </summary>
    void GenerateNewGame(int cellRemoveCount)
    {
        currentState = AndroidGameControlStates.Creating;

        GridPanel.SetActive(false);
        generatingPanel.SetActive(true);
        CellRemoveCount = cellRemoveCount;

        finishedGenerating = false;
        // StartCoroutine runs generate up to its first yield before returning, and generate sets
        // finishedGenerating before that yield, so the loop below exits at once; a yield placed
        // earlier would leave the loop spinning forever.
        StartCoroutine("generate");

        //Hold while process is running
        while (!finishedGenerating){}

        kongregate.LevelStarted();
    }

    IEnumerator generate()
    {
        // Shuffles the preset and its keys to make the solution, then removes CellRemoveCount
        // cells to make the givens.
        CompletedGrid = new Sudoko(true, Sudoko.Presets.Basic16x16);
        CompletedGrid.Shuffel();
        CompletedGrid.ShuffelKeys();
        StartingGrid = new Sudoko(true, CompletedGrid.GenerateSolverable(CellRemoveCount).ToString());

        // The player's grid starts as a copy of the givens, made through their string form.
        CurrentGrid = new Sudoko(true, StartingGrid.ToString());

        generatingPanel.SetActive(false);
        GridPanel.SetActive(true);

        // Hides any highlight left from the previous puzzle.
        if (selectedGridX != int.MaxValue)
            grid[selectedGridX, selectedGridY].GetComponentInChildren<UISprite>().enabled = false;

        selectedGridX = selectedGridY = int.MaxValue;
        duration = 0;

        finishedGenerating = true;

        yield return null;
    }

    void SetGridCellColor()
    {
        for (int x = 0; x < CurrentGrid.KeyCount; x++)
        {
            for (int y = 0; y < CurrentGrid.KeyCount; y++)
            {
                // The givens decide each colour, whatever the player has entered.
                if (StartingGrid.Grid[x, y].isSet)
                {
                    grid[x, y].GetComponentInChildren<UILabel>().color = StartingCell;
                }
                else
                {
                    grid[x, y].GetComponentInChildren<UILabel>().color = UserCell;
                }
            }
        }
    }

    void createCells()
    {
        for (int x = 0; x < CompletedGrid.KeyCount; x++)
        {
            for (int y = 0; y < CompletedGrid.KeyCount; y++)
            {
                //Create Cell
                grid[x, y] = (GameObject)Instantiate(CellPrefab);
                grid[x, y].GetComponent<CellUI>().X = x;
                grid[x, y].GetComponent<CellUI>().Y = y;
                grid[x, y].transform.parent = GridPanel.transform;
                // Each cell is centred in its slot, with y growing downward; for example, CellSize
                // 40, x 2, y 1 gives (100, -60).
                grid[x, y].transform.localPosition = new Vector3((x * CellSize) + (CellSize / 2), -(y * CellSize) - (CellSize / 2), GridPanel.transform.localPosition.z);
                // A fixed scale that does not follow CellSize.
                grid[x, y].transform.localScale = new Vector3(42, 25, 1);
            }
        }
    }

    void UpdateDisplayValues()
    {
        for (int x = 0; x < CurrentGrid.KeyCount; x++)
        {
            for (int y = 0; y < CurrentGrid.KeyCount; y++)
            {
                // int.MaxValue marks an empty cell; any other value indexes DisplayKey for the
                // character shown.
                if (CurrentGrid.Grid[x, y].value == int.MaxValue)
                {
                    grid[x, y].GetComponentInChildren<UILabel>().text = string.Empty;

                }
                else
                {
                    grid[x, y].GetComponentInChildren<UILabel>().text = CurrentGrid.DisplayKey[CurrentGrid.Grid[x, y].value].ToString();

                }
            }
        }

        
    }
    #endregion
}
