using System.Linq;
using Xunit;

public class SudokoTests : EngineTest
{
    // The preset with the cells that the pattern picks cleared, as a new puzzle.
    private static Sudoko Holes(int a, int m)
    {
        Sudoko grid = new Sudoko(true, Sudoko.Presets.Basic16x16);
        for (int x = 0; x < 16; x++)
        {
            for (int y = 0; y < 16; y++)
            {
                if ((x * a + y * 3) % m == 0)
                    grid.ClearCell(x, y);
            }
        }
        return new Sudoko(true, grid.ToString());
    }

    private static bool IsValid(Sudoko grid)
    {
        int n = grid.KeyCount, sub = grid.GroupSize;
        return Enumerable.Range(0, n).All(i =>
            Enumerable.Range(0, n).Select(j => grid.Grid[i, j].value).Distinct().Count() == n
            && Enumerable.Range(0, n).Select(j => grid.Grid[j, i].value).Distinct().Count() == n
            && Enumerable.Range(0, n).Select(j => grid.Grid[i / sub * sub + j / sub, i % sub * sub + j % sub].value).Distinct().Count() == n);
    }

    [Fact]
    public void GridsGoToTheirStringAndBack()
    {
        Assert.Equal(Sudoko.Presets.Basic9x9, new Sudoko(true, Sudoko.Presets.Basic9x9).ToString());
        Assert.Equal(Sudoko.Presets.Basic16x16, new Sudoko(true, Sudoko.Presets.Basic16x16).ToString());

        string holes = Holes(1, 4).ToString();
        Sudoko loaded = new Sudoko(true, Sudoko.Presets.Basic9x9);
        loaded.Load(holes);
        Assert.Equal(16, loaded.KeyCount);
        Assert.Equal(64, loaded.UnSolved);
        Assert.Equal(holes, loaded.ToString());
    }

    [Fact]
    public void InsertRefusesADigitAlreadyInItsRowColumnOrBox()
    {
        Sudoko grid = new Sudoko("123456789");
        Assert.True(grid.Insert(0, 0, '5'));
        Assert.False(grid.Insert(0, 8, '5'));
        Assert.False(grid.Insert(8, 0, '5'));
        Assert.False(grid.Insert(2, 2, '5'));
        Assert.False(grid.Insert(4, 4, 'x'));
        Assert.True(grid.Insert(4, 4, '5'));
    }

    [Fact]
    public void UserEntryTakesADigitOrAnIndexAndASpaceClears()
    {
        Sudoko grid = new Sudoko("0123456789abcdef");
        grid.UserEntry(2, 3, 'b');
        Assert.Equal(11, grid.Grid[2, 3].value);
        grid.UserEntry(2, 3, 'x');
        Assert.Equal(11, grid.Grid[2, 3].value);
        grid.UserEntry(2, 3, ' ');
        Assert.False(grid.Grid[2, 3].isSet);

        grid.UserEntry(5, 5, 4);
        Assert.Equal(4, grid.Grid[5, 5].value);
        grid.ClearCell(5, 5);
        Assert.Equal(int.MaxValue, grid.Grid[5, 5].value);
    }

    [Fact]
    public void SolveFinishesWhatItsRulesReachAndStopsWhereNoneApplies()
    {
        Sudoko puzzle = Holes(2, 4);
        Assert.Equal(48, new Sudoko(true, puzzle.ToString()).InsertSoloContender());
        Assert.Equal(64, new Sudoko(true, puzzle.ToString()).InsertHiddenSoloContender());
        puzzle.Solve();
        Assert.Equal(Sudoko.Presets.Basic16x16, puzzle.ToString());

        // A digit that can go in one cell of a band's second box only: a hidden single of that box.
        Sudoko box = new Sudoko("123456789");
        for (int x = 0; x < 3; x++)
        {
            for (int y = 3; y < 6; y++)
                box.Grid[x, y].contender[0] = x == 1 && y == 4;
        }
        Assert.Equal(1, box.InsertHiddenSoloContender());
        Assert.Equal(0, box.Grid[1, 4].value);

        Sudoko stuck = Holes(1, 2);
        stuck.Solve();
        Assert.Equal(128, stuck.UnSolved);
    }

    [Fact]
    public void ShuffledGridsStayValidAndGenerateAPuzzleThatSolvesBack()
    {
        Sudoko grid = new Sudoko(true, Sudoko.Presets.Basic16x16);
        grid.Shuffel();
        grid.ShuffelKeys();
        Assert.True(IsValid(grid));
        Assert.Equal("0123456789abcdef", string.Concat(grid.DisplayKey.OrderBy(c => c)));

        Sudoko puzzle = grid.GenerateSolverable(90);
        Assert.Equal(90, puzzle.UnSolved);
        Sudoko check = new Sudoko(true, puzzle.ToString());
        check.Solve();
        Assert.Equal(grid.ToString(), check.ToString());
    }
}
