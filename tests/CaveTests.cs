/*
 * Drives the cave code against one config whose background, main ore and breaking stages are
 * distinct tiles and whose only other resource has appear rate 0. The generating component and the
 * secret cave work through a grid whose child is the tilemap, while CaveGenerator is handed the
 * tilemap directly and the field it returns breaks tiles. xUnit builds a new instance per test, so
 * every test starts with an empty tilemap.
 */
using System.Collections.Generic;
using System.Linq;
using Modular.Game.Demo;
using Modular.Game.Generation;
using Modular.Scriptables;
using Modular.Test;
using Modular.Utils;
using UnityEngine;
using UnityEngine.Tilemaps;
using Xunit;

public class CaveTests
{
    private readonly Tile _background = new Tile();
    private readonly Tile _ore = new Tile();
    private readonly Tile[] _stages = { new Tile(), new Tile() };
    private readonly FieldConfig _config = ScriptableObject.CreateInstance<FieldConfig>();
    private readonly Grid _grid = new GameObject("Grid").AddComponent<Grid>();
    private readonly Tilemap _tilemap = new GameObject("Tilemap").AddComponent<Tilemap>();

    public CaveTests()
    {
        _config.backgroundTile = _background;
        _config.mainResource = new ResourceConfig { tile = _ore, breakingTiles = _stages };
        // Rate 0 must keep this resource off the map, which the first test checks by allowing only
        // ore and background.
        _config.otherResources = new List<OtherResourceConfig> { new OtherResourceConfig { tile = new Tile(), appearRate = 0f } };
        _tilemap.transform.SetParent(_grid.transform);
    }

    private static IEnumerable<Vector3Int> Cells(int size) => Enumerable.Range(0, size * size).Select(i => new Vector3Int(i % size, i / size, 0));

    private static bool IsEdge(Vector3Int cell, int size) => cell.x == 0 || cell.y == 0 || cell.x == size - 1 || cell.y == size - 1;

    private static HashSet<Vector3Int> Walls(CellularAutomata map) =>
        map.GetAllCells().Where(cell => cell.IsWall).Select(cell => new Vector3Int(cell.Position.x, cell.Position.y, 0)).ToHashSet();

    [Fact]
    public void SceneStartFillsTheCaveWithOreOnTheEdgeAndNoOreOfWeightZero()
    {
        _grid.gameObject.AddComponent<TestCaveGenerating>().Set("grid", _grid).Set("fieldConfig", _config);
        _grid.gameObject.SendMessage("Start");

        Assert.All(Cells(64), cell =>
            Assert.True(_tilemap.GetTile(cell) == _ore || (_tilemap.GetTile(cell) == _background && !IsEdge(cell, 64))));
    }

    [Fact]
    public void SecretCaveReplacesTheOldTilesAndSkipsAGridWithoutTilemap()
    {
        // A cell outside the 64 by 64 area must be cleared, so generation replaces the tilemap's
        // content rather than only overwriting it.
        _tilemap.SetTile(new Vector3Int(100, 100, 0), _ore);
        _grid.gameObject.AddComponent<WUDSecretCave>().Set("grid", _grid).Set("fieldConfig", _config).Generate();

        Assert.Null(_tilemap.GetTile(new Vector3Int(100, 100, 0)));
        Assert.Same(_ore, _tilemap.GetTile(new Vector3Int(0, 0, 0)));

        var emptyGrid = new GameObject("Empty").AddComponent<Grid>();
        // This grid has no child tilemap; the test only needs Generate to return without throwing.
        emptyGrid.gameObject.AddComponent<WUDSecretCave>().Set("grid", emptyGrid).Set("fieldConfig", _config).Generate();
    }

    [Fact]
    public void OreBreaksInStagesIntoBackground()
    {
        var field = new CaveGenerator().Generate(_config, _tilemap);
        var edge = new Vector3Int(0, 0, 0);
        var backgroundCell = Cells(64).First(cell => _tilemap.GetTile(cell) == _background);

        var shown = new List<TileBase>();
        for (var hit = 0; hit < 4; hit++)
        {
            // With the default power, the edge ore shows stage 0, then stage 1, then background
            // twice.
            field.BreakTile(edge);
            shown.Add(_tilemap.GetTile(edge));
        }
        field.BreakTile(backgroundCell, 3);
        // Power 3 leaves (0, 1) as background after one hit, as it does the background cell above.
        field.BreakTile(new Vector3Int(0, 1, 0), 3);

        Assert.Equal(new TileBase[] { _stages[0], _stages[1], _background, _background }, shown);
        Assert.Same(_background, _tilemap.GetTile(backgroundCell));
        Assert.Same(_background, _tilemap.GetTile(new Vector3Int(0, 1, 0)));
    }

    [Fact]
    public void CellularAutomataFollowsItsRules()
    {
        // Every wall has 8 wall neighbours, counting those off the map, which is not fewer than deathLimit 8.
        Assert.Equal(Cells(8).ToHashSet(), Walls(CellularAutomata.Generate(8, 8, 1f, 4, 8, 5, false)));

        var edge = Cells(8).Where(cell => IsEdge(cell, 8)).ToHashSet();
        Assert.Equal(edge, Walls(CellularAutomata.Generate(8, 8, 0f, 4, 4, 0, true)));
        // (1, 1) touches five edge walls, (0, 0), (1, 0), (2, 0), (0, 1) and (0, 2); other cells
        // beside the edge touch three, so one step with a fourth argument of 4 adds the four inner
        // corners, and 5 adds none.
        Assert.Equal(edge, Walls(CellularAutomata.Generate(8, 8, 0f, 5, 4, 1, true)));

        edge.UnionWith(new[] { new Vector3Int(1, 1, 0), new Vector3Int(1, 6, 0), new Vector3Int(6, 1, 0), new Vector3Int(6, 6, 0) });
        Assert.Equal(edge, Walls(CellularAutomata.Generate(8, 8, 0f, 4, 4, 1, true)));
    }

    [Fact]
    public void WeightedRandomPicksByWeightAndNeverAWeightOfZero()
    {
        var picks = Enumerable.Range(0, 3000).Select(_ => WeightedRandom.Select(new[] { 0f, 1f, 0f, 2f, 0f })).ToList();

        Assert.All(picks, index => Assert.Contains(index, new[] { 1, 3 }));
        // Weights 1 and 2 give index 3 two thirds of 3000 draws, 2000 expected, with 200 either
        // way allowed.
        Assert.InRange(picks.Count(index => index == 3), 1800, 2200);
    }
}
