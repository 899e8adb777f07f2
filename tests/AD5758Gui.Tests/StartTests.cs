using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ad5758_8ch;
using Telerik.WinControls.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
    static T Get<T>(object form, string name)
    {
        return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
    }

    [Fact]
    public void MainWindowOpensDisconnectedWithEightDisabledChannelsAndTheSetupLists()
    {
        using (var form = new RadForm1())
        {
            string[] groups = { "radGroupBox9", "radGroupBox2", "radGroupBox3", "radGroupBox4", "radGroupBox5", "radGroupBox6", "radGroupBox7", "radGroupBox8" };
            Assert.All(groups, g => Assert.False(Get<RadGroupBox>(form, g).Enabled));

            foreach (string name in new[] { "radDropDownList9", "radDropDownList1", "radDropDownList2", "radDropDownList3", "radDropDownList5", "radDropDownList6", "radDropDownList7", "radDropDownList8" })
            {
                RadDropDownList list = Get<RadDropDownList>(form, name);
                Assert.Equal(new object[] { "Current 0 to 20 mA", "Voltage -10 to 10 V" }, list.Items.Cast<object>().ToArray());
                Assert.Equal(0, list.SelectedIndex);
            }

            Assert.Equal("Disconnected", Get<RadLabelElement>(form, "radLabelElement1").Text);
            Assert.Equal("GUI version " + typeof(RadForm1).Assembly.GetName().Version, Get<RadLabelElement>(form, "radLabelElement2").Text);
            Assert.Equal("--.-- °C", Get<RadLabel>(form, "radLabel27").Text);
        }
    }
}
