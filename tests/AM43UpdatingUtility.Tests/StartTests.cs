/*
 * Checks the main window when the program starts: its title, the command list, the port list, and
 * the About and quick help windows. Each help window disables its button while open. Closing the
 * window enables the button again and clears the form's matching flag.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AM43UpdatingUtility.Tests
{
    public class StartTests
    {
        [Fact]
        public void Main_window_opens_with_the_command_list_and_the_ports()
        {
            App.With((form, device) =>
            {
                Assert.Equal("AM43 Updating Utility v1.02", Ui.Run(() => form.Text));
                // The list holds exactly these seven commands in this order.
                Assert.Equal(new[] { "Stop Data", "Help/Query", "Reset/Restart", "Error Reporting", "(INh/OUTh) Baud", "In1 Baud", "OutTLK Switch" },
                    Ui.Run(() => Ui.Field<ListBox>(form, "lbxControls").Items.Cast<string>().ToArray()));
                Assert.Contains(Am43.Port, Ui.Run(() => Ui.Field<ComboBox>(form, "cbxPorts").Items.Cast<string>().ToArray()));
            });
        }

        /// <summary>
        /// The About box is closed with its OK button and the quick help with Close, and each way
        /// must give the button back.
        /// </summary>
        [Fact]
        public void About_and_quick_help_open_and_closing_each_enables_its_button_again()
        {
            App.With((form, device) =>
            {
                Ui.Click(form, "btnAbout");
                AboutBox1 about = Ui.OpenForm<AboutBox1>();
                Assert.NotNull(about);
                Assert.False(Ui.Run(() => form.btnAbout.Enabled));
                Ui.Click(about, "btnOK");
                Assert.True(Ui.Run(() => form.btnAbout.Enabled));
                Assert.False(form.AboutFormIsOpened);

                Ui.Click(form, "btnHelp");
                TerminalControlQuickHelp help = Ui.OpenForm<TerminalControlQuickHelp>();
                Assert.Contains("Help/Query", Ui.Run(() => Ui.Field<Label>(help, "lblHelp").Text));
                Assert.False(Ui.Run(() => Ui.Field<Button>(form, "btnHelp").Enabled));
                Ui.Run(() => help.Close());
                Assert.True(Ui.Run(() => Ui.Field<Button>(form, "btnHelp").Enabled));
                Assert.False(form.QuickHelpIsOpened);
            });
        }
    }
}
