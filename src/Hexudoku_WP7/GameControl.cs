/*
 * Drives a 16x16 puzzle view. Start builds a Sudoko from the 16x16 preset and spawns one cell
 * object per grid position, and Update rewrites every cell label each frame from the current
 * puzzle. The Start* methods replace su with a shuffled, partly blanked puzzle, taking the blank
 * counts from the inspector fields, and the labels follow on the next Update. ValueEntered passes
 * a typed character to the puzzle.
 */
using UnityEngine;

public class GameControl : MonoBehaviour {

    public GameObject CellPrefab;
    public UIPanel gridPanel;
    public int CellSize;
    private Sudoko su;
    public int beginnerRemove = 20;
    public int EasyRemove = 50;
    public int NormalRemove = 120;
    private GameObject[,] grid = new GameObject[16,16];

    private int selectedX = int.MaxValue;
    private int selectedY = int.MaxValue;

    void Awake(){
    }

	// Use this for initialization
	void Start () {
        su = new Sudoko(true, Sudoko.Presets.Basic16x16);
        CreateCells();

	}

    /// <summary>
    /// Empty cells (value int.MaxValue) show blank and set cells show DisplayKey[value], so after
    /// ShuffelKeys the same index shows its new symbol.
    /// </summary>
    void Update() {
        for (int i = 0; i < su.KeyCount; i++) {
            for (int j = 0; j < su.KeyCount; j++) {
                if (su.Grid[i, j].value == int.MaxValue)
                    grid[i, j].GetComponent<UILabel>().text = string.Empty;
                else
                    grid[i, j].GetComponent<UILabel>().text = su.DisplayKey[su.Grid[i, j].value].ToString();

            }
        }
    }


    void CreateCells() {
        for (int i = 0; i < su.KeyCount; i++) {
            for (int j = 0; j < su.KeyCount; j++) {
                grid[i,j] = (GameObject)Instantiate(CellPrefab);
                grid[i, j].GetComponent<CellUI>().X = i;
                grid[i, j].GetComponent<CellUI>().Y = j;
                grid[i, j].transform.parent = gridPanel.transform;
                // Each cell is centred in its slot, with j growing downwards: CellSize 40 puts (2,
                // 3) at (100, -140).
                grid[i, j].transform.localPosition = new Vector3(i * CellSize + CellSize / 2, -(j * CellSize) - CellSize / 2, grid[i, j].transform.localPosition.z);
                grid[i, j].transform.localScale = new Vector3(42, 25, 1);
            }
        }
        
    }

	
    public void StartEasy() {
        su = new Sudoko(true, Sudoko.Presets.Basic16x16);
        su.Shuffel();
        su.ShuffelKeys();
        su = su.GenerateSolverable(EasyRemove);
        
    }

    public void StartBeginner() {        
        su = new Sudoko(true, Sudoko.Presets.Basic16x16);
        su.Shuffel();
        su.ShuffelKeys();
        su = su.GenerateSolverable(beginnerRemove);        
    }

    public void StartNormal() {        
        su = new Sudoko(true, Sudoko.Presets.Basic16x16);
        su.Shuffel();
        su.ShuffelKeys();
        su = su.GenerateSolverable(NormalRemove);       
    }

    public void startHard() {
        
    }

    public void Load() { }
    public void Save() { }

    public void Help() { }

    public void ValueEntered(int x, int y, char val) {
        su.UserEntry(x, y, val);
        
    }

}
