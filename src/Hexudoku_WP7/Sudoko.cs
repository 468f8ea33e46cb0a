/*
 * Models a square puzzle grid of 9, 16 or 25 cells per side. Each cell holds an index into a
 * string of display symbols, plus one flag per symbol marking which values it may still take.
 * Insert places a value and clears it from the flags of the cell's two lines and its box, and
 * Solve repeats three deduction passes over those flags until a pass changes nothing. To build a
 * puzzle, a full grid is shuffled (lines, bands and symbols), then GenerateSolverable blanks cells
 * and keeps the result only if Solve restores the original. Copies are made through the
 * pipe-separated string from ToString.
 */
using System;
using UnityEngine;

public class Sudoko
{
    /**
     * -------------------------
     * Inner Classes
     * -------------------------
     */
    public class Presets {
        /// <summary>
        /// Each preset is in the ToString form: the symbol string, an empty field, then
        /// keyCount*keyCount cell indices in first-index-major order.
        /// </summary>
        public static string Basic9x9 = "123456789||0|3|6|1|4|7|2|5|8|1|4|7|2|5|8|3|6|0|2|5|8|3|6|0|4|7|1|3|6|0|4|7|1|5|8|2|4|7|1|5|8|2|6|0|3|5|8|2|6|0|3|7|1|4|6|0|3|7|1|4|8|2|5|7|1|4|8|2|5|0|3|6|8|2|5|0|3|6|1|4|7|||";
        public static string Basic16x16 = "0123456789abcdef||0|4|8|12|1|5|9|13|2|6|10|14|3|7|11|15|1|5|9|13|2|6|10|14|3|7|11|15|4|8|12|0|2|6|10|14|3|7|11|15|4|8|12|0|5|9|13|1|3|7|11|15|4|8|12|0|5|9|13|1|6|10|14|2|4|8|12|0|5|9|13|1|6|10|14|2|7|11|15|3|5|9|13|1|6|10|14|2|7|11|15|3|8|12|0|4|6|10|14|2|7|11|15|3|8|12|0|4|9|13|1|5|7|11|15|3|8|12|0|4|9|13|1|5|10|14|2|6|8|12|0|4|9|13|1|5|10|14|2|6|11|15|3|7|9|13|1|5|10|14|2|6|11|15|3|7|12|0|4|8|10|14|2|6|11|15|3|7|12|0|4|8|13|1|5|9|11|15|3|7|12|0|4|8|13|1|5|9|14|2|6|10|12|0|4|8|13|1|5|9|14|2|6|10|15|3|7|11|13|1|5|9|14|2|6|10|15|3|7|11|0|4|8|12|14|2|6|10|15|3|7|11|0|4|8|12|1|5|9|13|15|3|7|11|0|4|8|12|1|5|9|13|2|6|10|14|||";

    }

    public class Cell
    {
        /// <summary>
        /// contender[v] is true while value index v is still possible for the cell; only the
        /// constructor sets flags to true, and everything else in this class only clears them.
        /// </summary>
        public bool[] contender;
        private int _value;
        private bool _isSet;

        public Cell(int keyCount) {
            if (keyCount > 0) {
                contender = new bool[keyCount];
                for (int i = 0; i < keyCount; i++) {//turn all to true
                    contender[i] = true;
                }
            }

        }
        #region properties
        public int value {
            get {
                if (_isSet)
                    return _value;
                else
                    return int.MaxValue;
            }
            // Values outside 0..keyCount-1, including the int.MaxValue sentinel, are ignored
            // without error. An accepted value clears every flag, so a set cell reports
            // ActiveContender 0 and is skipped by the solver passes.
            set {
                if (value < contender.Length && value >= 0) {
                    _value = value;
                    _isSet = true;
                    for (int i = 0; i < contender.Length; i++)//turn all to false
                    {
                        contender[i] = false;
                    }
                }
            }
        }
        public bool isSet { get { return _isSet; } }
        public int ActiveContender {
            get {
                int count = 0;
                for (int i = 0; i < contender.Length; i++) {
                    if (contender[i])
                        count++;
                }
                return count;
            }
        }
        #endregion

        public void clear()
        {
            // Only the value is reset; the flags stay as they were (all false for a cell that had
            // been set), which is why RemoveCells rebuilds from the string form.
            _value = int.MaxValue;
            _isSet = false;
        }

        public string ToString()
        {
            if (value == int.MaxValue)
                return ".";
            else
                return value.ToString();
        }
    }

    /**
    * ----------------------------
    * properties
    * -------------------------
    */
    private string displayKey;
    /// <summary>
    /// Maps a cell's value index to the character shown for it; ShuffelKeys reorders it without
    /// touching cell indices.
    /// </summary>
    public string DisplayKey{
        get { return displayKey; }
    }
    private Cell[,] grid;
        public Cell[,] Grid {
            get { return grid; }
        }
    private int keyCount;
        public int KeyCount {
            get { return keyCount; }
        }
    public int UnSolved {
        get {
            int counter = 0;
            for (int i = 0; i < KeyCount; i++) {
                for (int j = 0; j < KeyCount; j++) {
                    if (grid[i, j].isSet == false)
                        counter++;
                }
            }
            return counter;
        }
    }
    /// <summary>
    /// Box side length: 3, 4 or 5 for 9, 16 or 25 keys.
    /// </summary>
    public int GroupSize {
        get {
            return (int)Mathf.Sqrt(keyCount);
        }
    }

    /// <summary>
    /// When true, RemoveCells also empties the cell mirrored through the centre of each cell it
    /// clears.
    /// </summary>
    public bool RemoveSymetrical = true;

	/**
     * ------------------------
     * Constructors
     * ---------------------
     */
	public Sudoko(string keys){
        newFromKeys(keys);        
    }

    /// <summary>
    /// Places each non-"." field with Insert, so the flags of rows, columns and boxes are updated
    /// as givens arrive; a value that is no longer a contender where it lands is not placed.
    /// Convert.ToInt32 throws on a non-numeric field.
    /// </summary>
    public Sudoko(bool load,string data){
        // Splits on the single character '|', so "123456789||0|3|..." gives the key string at 0,
        // an empty field at 1 from the doubled separator, and cell values from index 2 onwards;
        // this is why reading starts at 2.
        string[] data1 = data.Split("||"[0]);
        newFromKeys(data1[0]);
        int index = 2;
        for (int x = 0; x < KeyCount; x++) {
            for (int y = 0; y < KeyCount; y++) {
                if (data1[index] != ".") {
                    Insert(x, y, System.Convert.ToInt32(data1[index]));
                }
                index++;
            }
        }
    }
	
    /**
     * ------------------------------
     * load
     * -------------------
     */
    public void Load(string data) {
        // Unlike the constructor, this fills cells through UserEntry, so givens are placed even
        // where they clash and no neighbour's flags are cleared.
        string[] data1 = data.Split("||"[0]);
        newFromKeys(data1[0]);
        int index = 2;
        for (int x = 0; x < KeyCount; x++) {
            for (int y = 0; y < KeyCount; y++) {
                if (data1[index] != ".") {
                    UserEntry(x, y, System.Convert.ToInt32(data1[index]));
                }
                index++;
            }
        }
    }
    /**
     * -------------------------------
     * new From keys
     * ------------------------------
     */
	private void newFromKeys(string keys){
        // Accepts only 9, 16 or 25 symbols, whose square roots give box sides of 3, 4 or 5; any
        // other length leaves grid, keyCount and displayKey unchanged. Every new cell starts with
        // all flags true.
        if (keys.Length == 9 || keys.Length == 16 || keys.Length == 25) {
            grid = new Cell[keys.Length, keys.Length];
            for (int x = 0; x < keys.Length; x++) {
                for (int y = 0; y < keys.Length; y++) {
                    grid[x, y] = new Cell(keys.Length);
                }
            }
            keyCount = keys.Length;
            displayKey = keys;
        }
    }
    /**
     * -----------------------------
     * Insert Value
     * -----------------------------
     */
     public bool Insert(int x, int y, int value){
        // Places the value only if it is still a contender for the cell, and returns whether it
        // did; an index outside 0..keyCount-1 throws on the array access. On success the value is
        // cleared from every cell sharing x, every cell sharing y and the whole box, which is what
        // the solver passes read.
        if(grid[x, y].contender[value]){ 
            grid[x, y].value = value; //this will clear the contender list for that cell
            for(int i=0; i < displayKey.Length ; i++){
                grid[x, i].contender[value] = false;
            }
            for (int i = 0; i < displayKey.Length; i++) {
                grid[i, y].contender[value] = false;
            }
            // Finds the box: for 16 keys sub is 4, so (6, 13) lies in box (1, 3), which covers
            // cells 4..7 by 12..15.
            int sub = (int)Mathf.Sqrt(keyCount);
            int insertX = x / sub;
            int insertY = y / sub;
            for (int i = 0; i < sub; i++) {
                for (int j = 0; j < sub; j++) {
                    grid[(insertX * sub) + i, (insertY * sub) + j].contender[value] = false;
                }
            }
            return true;
        }
        return false;
     }

     public bool Insert(int x, int y, char value) {
         
         // Maps a display character to its index; a character not in the key returns false.
         if (displayKey.Contains(value.ToString())) {
             int index = displayKey.IndexOf(value);
             return Insert(x, y, index);           
         }
         return false;
     }

     public void UserEntry(int x, int y, int val) {
         // Sets the value directly without clearing flags elsewhere. Indices outside 0..keyCount-1
         // are ignored by the Cell setter, and an already set cell is overwritten.
         grid[x, y].value = val;
     }

     public void UserEntry(int x, int y, char val) {
         if (DisplayKey.Contains(val.ToString())) {
             this.UserEntry(x, y, displayKey.IndexOf(val));
         }
         // A space empties the cell; any other character not in the key changes nothing.
         if (val == ' ') {
             grid[x, y].clear();
         }
     }

     /**
      * --------------------------
      * Solver
      * -----------------------
      */
     //naked single / solo contender
     public int InsertSoloContender() {
         // Naked single pass: any cell left with exactly one contender gets that value through
         // Insert, which also removes the value from the cell's lines and box. Set cells have no
         // contenders and are never picked. Flags change during the scan, so a later cell can
         // become a single in the same pass. Returns the number of cells filled.
         int insert = 0;
         for (int i = 0; i < keyCount; i++) {
             for (int j = 0; j < keyCount; j++) {
                 if (grid[i, j].ActiveContender == 1) {
                     insert++;
                     for (int v = 0; v < keyCount; v++) {
                         if (grid[i, j].contender[v])
                             Insert(i, j, v);
                     }
                 }
             }
         }
         return insert;
     }
     // hidden single
     private int[] conterderCounts;
     /// <summary>
     /// Hidden single pass: within each line or box, a value allowed in exactly one cell is placed
     /// there. Lines sharing a second index are checked first, then lines sharing a first index,
     /// then boxes. The counts array is allocated here and shared with both helpers, so they may
     /// run only after this allocation. Counts are taken before a unit's inserts, and an insert
     /// happens and is counted only if the flag is still set.
     /// </summary>
     public int InsertHiddenSoloContender() {
         conterderCounts = new int[KeyCount];
         initilizeContenderCounts(conterderCounts);
         int insert = 0;
         insert += HiddenSoloCheckRows();
         insert += HiddenSoloCheckColoms();
         int sub = (int)Mathf.Sqrt(keyCount);
         for (int i = 0; i < sub; i++) {
             for (int x = 0; x < sub; x++) {
                 initilizeContenderCounts(conterderCounts);
                 for (int y = 0; y < sub; y++) {
                     for (int X = 0; X < sub; X++) {
                         for (int Y = 0; Y < keyCount; Y++) {
                             // Box (i, x) spans first indices sub*i.. and second indices sub*x..;
                             // for 16 keys, i=2 and x=1 covers 8..11 by 4..7. Y is the value being
                             // tallied.
                             if (grid[sub * i + X, sub * x + y].contender[Y]) {
                                 conterderCounts[Y]++;
                             }
                         }
                     }
                 }
                 for (int Y = 0; Y < keyCount; Y++) {
                     if (conterderCounts[Y] == 1) {
                         for (int X = 0; X < sub; X++) {
                             for (int Y1 = 0; Y1 < sub; Y1++) {
                                 if (grid[sub * i + X, sub * x + Y1].contender[Y]) {
                                     Insert(sub * i + X, sub * x + Y1, Y);
                                     insert++;
                                 }
                             }
                         }
                     }
                 }
             }
         }
         return insert;
     }

     /// <summary>
     /// For each first index x, counts per value how many cells grid[x, *] still allow it, and
     /// inserts any value allowed in just one of them.
     /// </summary>
     private int HiddenSoloCheckColoms() {
         int insert = 0;
         for (int x = 0; x < keyCount; x++) {
             initilizeContenderCounts(conterderCounts);
             for (int i = 0; i < keyCount; i++) {
                 for (int j = 0; j < keyCount; j++) {
                     if (grid[x, j].contender[i])
                         conterderCounts[i]++;
                 }
             }
             for (int i = 0; i < keyCount; i++) {
                 if (conterderCounts[i] == 1) {
                     for (int j = 0; j < keyCount; j++) {
                         if (grid[x, j].contender[i]) {
                             Insert(x, j, i);
                             insert++;
                         }
                     }
                 }
             }
         }
         return insert;

     }

     /// <summary>
     /// Same as the check above, but over cells grid[*, y] that share a second index.
     /// </summary>
     private int HiddenSoloCheckRows() {
         int insert = 0;
         for (int y = 0; y < KeyCount; y++) {
             initilizeContenderCounts(conterderCounts);
             for (int i = 0; i < KeyCount; i++) {
                 for (int j = 0; j < KeyCount; j++) {
                     if (grid[j, y].contender[i])
                         conterderCounts[i]++;
                 }
             }
             for (int i = 0; i < keyCount; i++) {
                 if (conterderCounts[i] == 1) {
                     for (int j = 0; j < keyCount; j++) {
                         if (grid[j, y].contender[i]) {
                             Insert(j, y, i);
                             insert++;
                         }
                     }
                 }
             }
         }
         return insert;
     }

     //candidate lines method
     private int CandidateLines() {
         // Candidate lines pass: inside each box, if every cell that still allows a value lies on
         // one line, that value is cleared from the same line in the other boxes it crosses.
         // Returns the number of flags cleared, not cells filled, so Solve keeps looping while
         // this pass removes anything.
         int insert = 0;
         int sub = (int)Mathf.Sqrt(keyCount);
         for (int subX = 0; subX < KeyCount / sub; subX++) {
             for (int subY = 0; subY < KeyCount / sub; subY++) {
                 for (int index = 0; index < KeyCount; index++) {
                     // row[i] counts the box's cells with second index sub*subY+i that still allow
                     // value index.
                     int[] row = new int[sub];
                     for (int r = 0; r < sub; r++) {
                         row[r] = 0;
                     }
                     for (int i = 0; i < sub; i++) {
                         for (int j = 0; j < sub; j++) {
                             if (grid[sub * subX + j, sub * subY + i].contender[index])
                                 row[i]++;
                         }
                     }
                     for (int i = 0; i < sub; i++) {
                         int total = 0;
                         for (int k = 0; k < row.Length; k++) {
                             total += row[k];//sum the row
                         }

                         // Example for 9 keys (sub 3): box subX=1, subY=0 with a value allowed
                         // only at (3,2) and (5,2) gives row = [0,0,2] and total 2. The value is
                         // then cleared from (0..2,2) and (6..8,2), skipping the box's own first
                         // indices 3..5.
                         if (row[i] == total && total > 0) {
                             //remove contenders from other rows
                             for (int x = 0; x < sub; x++) {
                                 for (int y = 0; y < sub; y++) {
                                     if (subX != x && grid[x * sub + y, subY * sub + i].contender[index]) {
                                         grid[x * sub + y, subY * sub + i].contender[index] = false;
                                         insert++;
                                     }
                                 }
                             }
                         }
                     }

                     // col[i] counts the box's cells with first index sub*subX+i that still allow
                     // the value.
                     int[] col = new int[sub];
                     for (int r = 0; r < sub; r++) {
                         col[r] = 0;
                     }
                     for (int i = 0; i < sub; i++) {
                         for (int j = 0; j < sub; j++) {
                             if (grid[sub * subX + i, sub * subY + j].contender[index])
                                 col[i]++;
                         }
                     }
                     for (int i = 0; i < sub; i++) {
                         int total = 0;
                         for (int k = 0; k < sub; k++) {
                             total += row[k];//sum the row
                         }

                         if (total == col[i] && total > 0) {
                             //remove contenders from other row
                             for (int x = 0; x < sub; x++) {
                                 for (int y = 0; y < sub; y++) {
                                     // Clears the value along first index subX*sub+i in every box
                                     // on that line except box subY.
                                     if (subY != x && grid[subX * sub + i, x * sub + y].contender[index]) {
                                         grid[subX * sub + i, x * sub + y].contender[index] = false;
                                         insert++;
                                     }
                                 }
                             }
                         }
                     }

                 }
             }
         }
         return insert;
     }


     private void initilizeContenderCounts(int[] conterderCounts) {
         for (int i = 0; i < KeyCount; i++) {
             conterderCounts[i] = 0;
         }
     }


     /// <summary>
     /// Runs the naked single, hidden single and candidate line passes in turn, and repeats while
     /// any of them reports a change. Each counted change clears at least one flag and flags are
     /// never set back, so the loop ends. It may stop with cells still empty, which
     /// GenerateSolverable detects by comparing strings. Progress and elapsed time go to the Unity
     /// log.
     /// </summary>
     public void Solve(){
         System.DateTime start = System.DateTime.Now;
         int contender;
         int hidden;
         int canLine;
         do {
             contender = InsertSoloContender();
             hidden = InsertHiddenSoloContender();
             canLine = CandidateLines();
             Debug.Log("insert Solo : " + contender);
             Debug.Log("Inset Hidden Solo : " + hidden);
             Debug.Log("Candidate lines : " + canLine);
             Debug.Log("unsolved : " + UnSolved);     
         } while ((contender+hidden+ canLine) > 0);
         Debug.Log("Time Taken : " + (System.DateTime.Now - start).ToString());
     }
     /**
      * -------------------------
      * Shuffel 
      * -----------------------
      */
     public void Shuffel(int loops, int col, int row, int groupCol, int groupRow) {
         // Each round does col random swaps of two lines along the first index within every band,
         // then row such swaps along the second index, then groupCol whole-band swaps along the
         // first index and groupRow along the second. These moves keep every line and box holding
         // the same set of values, so a solved grid stays solved. Picks may be equal, which makes
         // that swap a no-op. Cells move by reference, carrying their values and flags.
         for (int cnt = 0; cnt < loops; cnt++) {

             for (int i = 0; i < GroupSize; i++) {
                 //Block Cols
                 for (int k = 0; k < col; k++) {
                     int first = UnityEngine.Random.Range(0, GroupSize);
                     int second = UnityEngine.Random.Range(0, GroupSize);

                     // Line first is copied aside, overwritten with line second, and the copy is
                     // then written into second.
                     Cell[] tmp = new Cell[keyCount];
                     for (int t = 0; t < keyCount; t++) {
                         tmp[t] = grid[i * GroupSize + first, t];
                     }
                     for (int t = 0; t < keyCount; t++) {
                         grid[i * GroupSize + first, t] = grid[i * GroupSize + second, t];
                     }
                     for (int t = 0; t < keyCount; t++) {
                         grid[i * GroupSize + second, t] = tmp[t];
                     }
                 }
             }
             for (int i = 0; i < GroupSize; i++) {//block rows
                 for (int k = 0; k < row; k++) {
                     int first = UnityEngine.Random.Range(0, GroupSize);
                     int second = UnityEngine.Random.Range(0, GroupSize);

                     Cell[] tmp = new Cell[keyCount];
                     for (int t = 0; t < keyCount; t++) {
                         tmp[t] = grid[t, i * GroupSize + first];
                     }
                     for (int t = 0; t < keyCount; t++) {
                         grid[t, i * GroupSize + first] = grid[t, i * GroupSize + second];
                     }
                     for (int t = 0; t < keyCount; t++) {
                         grid[t, i * GroupSize + second] = tmp[t];
                     }
                 }
             }

             // Swaps band a with band b along the first index: for 16 keys, a=0 and b=3 exchange
             // first indices 0..3 with 12..15.
             for (int k = 0; k < groupCol; k++) {//Block Col group
                 int a = UnityEngine.Random.Range(0, GroupSize);
                 int b = UnityEngine.Random.Range(0, GroupSize);
                 //col swap
                 Cell[,] temp = new Cell[keyCount, GroupSize];
                 for (int i = 0; i < keyCount; i++) {//grab the current rows
                     for (int j = 0; j < GroupSize; j++) {
                         temp[i, j] = grid[a * GroupSize + j, i];
                     }
                 }
                 for (int i = 0; i < keyCount; i++) {//swap a to b                    
                     for (int j = 0; j < GroupSize; j++) {
                         grid[a * GroupSize + j, i] = grid[b * GroupSize + j, i];
                     }
                 }
                 for (int i = 0; i < keyCount; i++) {//end the place holder as b                  
                     for (int j = 0; j < GroupSize; j++) {
                         grid[b * GroupSize + j, i] = temp[i, j];
                     }
                 }
             }
             for (int k = 0; k < groupRow; k++) {//block Row group
                 int a = UnityEngine.Random.Range(0, GroupSize);
                 int b = UnityEngine.Random.Range(0, GroupSize);
                 //row swap
                 Cell[,] temp = new Cell[GroupSize, keyCount];
                 for (int i = 0; i < keyCount; i++) {//grab the current rows
                     for (int j = 0; j < GroupSize; j++) {
                         temp[j, i] = grid[i, a * GroupSize + j];
                     }
                 }
                 for (int i = 0; i < keyCount; i++) {//swap a to b
                     for (int j = 0; j < GroupSize; j++) {
                         grid[i, a * GroupSize + j] = grid[i, b * GroupSize + j];
                     }
                 }
                 for (int i = 0; i < keyCount; i++) {//end the place holder as b
                     for (int j = 0; j < GroupSize; j++) {
                         grid[i, b * GroupSize + j] = temp[j, i];
                     }
                 }
             }
         }
         Debug.Log("Shuffel row : " + row);
         Debug.Log("Col : " + col);
         Debug.Log("row group : " + groupRow);
         Debug.Log("col Group : " + groupCol);
     }

     /// <summary>
     /// UnityEngine.Random.Range with int arguments excludes the upper bound, so the round count
     /// and each swap count fall in 1..99.
     /// </summary>
     public void Shuffel() {
         Shuffel(UnityEngine.Random.Range(1, 100), UnityEngine.Random.Range(1, 100), UnityEngine.Random.Range(1, 100), UnityEngine.Random.Range(1, 100), UnityEngine.Random.Range(1, 100));
     }

     /**
      * --------------------------
      * Shuffle Keys
      * -----------------------
      */
     public void ShuffelKeys() {
         // Builds a random ordering of the symbols by drawing random positions and appending each
         // symbol not yet taken; cell indices stay put and only what they display changes. Every
         // symbol in DisplayKey must be distinct, because with a repeat tmp could never reach full
         // length and the loop would not end.
         string tmp = string.Empty;
         
             while (tmp.Length < DisplayKey.Length) {
                 int r = UnityEngine.Random.Range(0, DisplayKey.Length);
                 if (!tmp.Contains(DisplayKey[r].ToString()))
                     tmp += DisplayKey[r].ToString();
             }
         
         displayKey = tmp;
     }

     /**
      * -------------------------------
      * Generate Game
      * -----------------------------
      */

     public Sudoko RemoveCells(int count) {
         // Works on a copy made through ToString, leaving this grid unchanged. Random cells are
         // cleared until at least count are empty; clearing an empty cell adds nothing, and a
         // mirrored pair can overshoot by one (19 empty plus a fresh pair gives 21 for count 20).
         // count must not exceed keyCount*keyCount or the loop cannot finish.
         Sudoko solution = new Sudoko(true, ToString());
         while (solution.UnSolved < count) {
             int x = UnityEngine.Random.Range(0, keyCount);
             int y = UnityEngine.Random.Range(0, KeyCount);
             solution.ClearCell(x, y);
             // Mirrors through the centre: for 16 keys (2,5) pairs with (13,10), and for 9 keys
             // the centre (4,4) pairs with itself.
             if (RemoveSymetrical)
                 solution.ClearCell(KeyCount - x - 1, keyCount - y - 1);
         }
         // ClearCell resets only values, leaving the copy's flags stale; rebuilding from the
         // string recomputes them from the remaining givens.
         return new Sudoko(true, solution.ToString());
     }

     /// <summary>
     /// Draws blanked copies of this grid until one is completed by Solve, using only its three
     /// passes, back to exactly this grid's string. That copy is returned with its cells still
     /// blank. The comparison includes the display key, which the copies share.
     /// </summary>
     public Sudoko GenerateSolverable(int count) {
         Sudoko game;
         Sudoko check;
         bool win = false;
         do {
             game = RemoveCells(count);
             check = new Sudoko(true, game.ToString());
             check.Solve();
             if (ToString().Equals(check.ToString())) {
                 win = true;
             }
         } while (!win);
         return game;
     }

     public void ClearCell(int x, int y) {
         grid[x, y].clear();
     }

    /**
     * ------------------
     * To String
     * ------------------
     */
     public override string ToString() {
         // Writes the display key, then "||", then each cell's index ("." when empty) followed by
         // "|" in first-index-major order, then "||". A 9-key grid starting 0, 3 gives
         // "123456789||0|3|...|||", the form that the (bool, string) constructor and Load read.
         string ret = DisplayKey + "||";
         for (int x = 0; x < KeyCount; x++) {
             for (int y = 0; y < KeyCount; y++) {
                 ret += grid[x, y].ToString() + "|";
             }
         }
         ret += "||";
         return ret;
     }
}
