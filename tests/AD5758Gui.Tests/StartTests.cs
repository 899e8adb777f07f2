/*
 * Checks the main window's starting state: eight disabled channel group boxes, eight setup lists
 * each offering a current and a voltage range with the first selected, and the status, version and
 * temperature labels.
 */
using System.Linq;
using Telerik.WinControls.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

[Collection("gui")]
public class StartTests
{
    readonly Gui gui;

    public StartTests(Session session)
    {
        gui = session.Gui;
        // An earlier test in the shared session may leave the window connected, so clicking
        // radMenuItem2 has to bring the label back to Disconnected before the assertions run.
        if (gui.Text("radLabelElement1") == "Connected")
            gui.Do(() => gui.Get<RadMenuItem>("radMenuItem2").ToolStripItem.PerformClick());
    }

    [Fact]
    public void MainWindowOpensDisconnectedWithEightDisabledChannelsAndTheSetupLists()
    {
        {
            string[] groups = { "radGroupBox9", "radGroupBox2", "radGroupBox3", "radGroupBox4", "radGroupBox5", "radGroupBox6", "radGroupBox7", "radGroupBox8" };
            Assert.All(groups, g => Assert.False(gui.Do(() => gui.Get<RadGroupBox>(g).Enabled)));

            foreach (string name in new[] { "radDropDownList9", "radDropDownList1", "radDropDownList2", "radDropDownList3", "radDropDownList5", "radDropDownList6", "radDropDownList7", "radDropDownList8" })
            {
                RadDropDownList list = gui.Get<RadDropDownList>(name);
                Assert.Equal(new object[] { "Current 0 to 20 mA", "Voltage -10 to 10 V" }, gui.Do(() => list.Items.Cast<object>().ToArray()));
                Assert.Equal(0, gui.Do(() => list.SelectedIndex));
            }

            Assert.Equal("Disconnected", gui.Text("radLabelElement1"));
            Assert.Equal("GUI version " + typeof(ad5758_8ch.RadForm1).Assembly.GetName().Version, gui.Text("radLabelElement2"));
            Assert.Equal("--.-- °C", gui.Text("radLabel27"));
        }
    }
}
