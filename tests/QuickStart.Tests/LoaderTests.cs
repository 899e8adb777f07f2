/*
 * Checks ExamplesLoader's catalog rules against a small XML catalog that each test writes to a
 * temporary file and loads into the shared ExamplesLoader.Instance. Search, the highlighted and
 * categorised lists, FindTile and the previous/next lookup all run against that catalog. The
 * expected values follow from its layout of rows, columns, categories and the special section.
 */
using System.IO;
using System.Linq;
using System.Xml;
using Telerik.QuickStart.WinControls;
using Telerik.WinControls.UI;
using Xunit;

/// <summary>The catalog rules of ExamplesLoader, on a small catalog of its own.</summary>
public class LoaderTests
{
    private const string Catalog = @"<examples>
  <control text='Grid' path='Grid' ControlCategory='Data'>
    <category text='First'>
      <example text='A' path='Grid/A' row='1' column='0' />
      <example text='B' path='Grid/B' row='0' column='1' />
      <example text='C' path='Grid/C' row='0' column='0' />
      <example text='Unplaced' path='Grid/Unplaced' />
    </category>
    <category text='Second'>
      <example text='D' path='Grid/D' row='0' column='0' SkipControlScreen='true' />
      <example text='E' path='Grid/E' row='0' column='0' />
    </category>
  </control>
  <example text='Tool' path='Tools/Tool' ControlCategory='Forms' />
  <category text='Loose'><example text='Lone' path='Loose/Lone' /></category>
  <special>
    <category text='Highlighted'><example text='Special' path='Grid/Special' /></category>
    <category text='Other'><example text='Dropped' path='Grid/Dropped' /></category>
  </special>
</examples>";

    /// <summary>
    /// Every test calls this, so the singleton is loaded from this catalog again before each check,
    /// and the temporary file is gone once Load has returned.
    /// </summary>
    private static ExamplesLoader Load()
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, Catalog);
        ExamplesLoader.Instance.Load(path);
        File.Delete(path);
        return ExamplesLoader.Instance;
    }

    private static string[] Search(ExamplesLoader loader, string text)
    {
        RadPanorama panorama = new RadPanorama();
        loader.PopulateSearchResults(panorama, text);
        // Only the first panorama group is read, so all matches are expected in that one group, in
        // catalog order.
        return ((TileGroupElement)panorama.Groups[0]).Items.OfType<ModernLiveTileElement>().Select(t => t.ExampleTitle).ToArray();
    }

    [Fact]
    public void SearchFindsExampleTextOrControlNameButNotTheSpecialLists()
    {
        ExamplesLoader loader = Load();
        // The match ignores case, and none of A to E has Grid in its text; they are found through
        // Grid, which appears in their control and path, and Unplaced is included, all in document
        // order.
        Assert.Equal(new[] { "A", "B", "C", "Unplaced", "D", "E" }, Search(loader, "GRID"));
        Assert.Equal(new[] { "Tool" }, Search(loader, "too"));
        Assert.Equal(new[] { "Lone" }, Search(loader, "lone"));
        // Special's own text matches this search, yet nothing is found, so the special section is
        // kept out of search.
        Assert.Empty(Search(loader, "special"));

        RadListView highlighted = new RadListView();
        loader.PopulateHighlightedControlsList(highlighted);
        // Only the Highlighted category becomes a group, with its title upper-cased; the Other
        // category and its Dropped example are not shown.
        Assert.Equal(new[] { "HIGHLIGHTED" }, highlighted.Groups.Select(g => g.Text));
        Assert.Equal(new[] { "Special" }, highlighted.Items.Select(i => i.Text));
    }

    [Fact]
    public void FindTileAfterTheHighlightedPanoramaFindsAnUncategorisedExample()
    {
        ExamplesLoader loader = Load();
        // The panorama is built first; FindTile is then asked about a control outside the loaded
        // catalog whose example sits in no category, and it still returns a tile.
        loader.PopulateHighlightedControlsPanorama(new RadPanorama(), true);
        XmlDocument control = new XmlDocument();
        control.LoadXml("<control text='Solo'><example text='Only' path='Solo/Only' row='0' column='0' /></control>");
        Assert.NotNull(loader.FindTile(control.DocumentElement.ChildNodes, "Solo", "Only", null, null));
    }

    [Fact]
    public void ControlsListTakesTheFirstFixedGroupThatContainsTheCategory()
    {
        RadListView list = new RadListView();
        Load().PopulateControlsList(list);
        // Eight groups are expected although the catalog names only the categories Data and Forms,
        // so the groups are a fixed set and are not taken from the catalog.
        Assert.Equal(8, list.Groups.Count);
        var grid = (ExamplesLoader.QuickStartListViewDataItem)list.Items.Single(i => i.Text == "Grid");
        // Data lands in Data Management, the first fixed group containing it, and Forms lands in
        // Forms & Dialogs; the item's ExampleTypeName comes from the control's path.
        Assert.Equal("Data Management", grid.Group.Text);
        Assert.Equal("Grid", grid.ExampleInfo.ExampleTypeName);
        Assert.Equal("Forms & Dialogs", list.Items.Single(i => i.Text == "Tool").Group.Text);
    }

    private static string[] Neighbours(ExampleInfo info)
    {
        ExampleInfo previous, next;
        ExamplesLoader.Instance.FindPreviousNextExampleInfo(info, out previous, out next);
        return new[] { previous == null ? null : previous.ExampleTitle, next == null ? null : next.ExampleTitle };
    }

    [Fact]
    public void PreviousAndNextRunColumnByColumnAcrossCategoriesAndSkipUnplacedTiles()
    {
        Load();
        // Order runs down column 0 of First (C, then A), then column 1 (B), then Second (D, E),
        // and Unplaced has no cell and is skipped; so C has no previous and A is its next.
        Assert.Equal(new[] { null, "A" }, Neighbours(new ExampleInfo { ExampleTypeName = "Grid/C" }));
        Assert.Equal(new[] { "A", "D" }, Neighbours(new ExampleInfo { ExampleTypeName = "Grid/B" }));
        Assert.Equal(new[] { "D", null }, Neighbours(new ExampleInfo { ExampleTypeName = "Grid/E" }));
        // SkipControlScreen on the queried info yields no neighbours at all, whereas D's own
        // SkipControlScreen in the catalog does not keep it out of the order, since D is B's next.
        Assert.Equal(new string[] { null, null }, Neighbours(new ExampleInfo { ExampleTypeName = "Grid/E", SkipControlScreen = true }));
    }
}
