using System.Windows.Forms;
using PLCandGTUpDownLoader;
using Xunit;

namespace PLCandGTUpDownLoader.Tests
{
    public class WindowTests
    {
        [Fact]
        public void StartsReadyToRunOnTheGTTabWithTheControlAttached()
        {
            bool appRun = false;
            using (var window = new FPGT_Loader(ref appRun))
            {
                Assert.True(appRun);
                Assert.NotNull(window.m_ocxFP_Connect);
                Assert.Same(Ui.Get<TabPage>(window, "tabPageGT"), Ui.Get<TabControl>(window, "tabControlPLCandGT").SelectedTab);
                Assert.Contains("COM", Ui.Get<ToolStripStatusLabel>(window, "toolStripStatusCOMSettings").Text);
            }
        }
    }
}
