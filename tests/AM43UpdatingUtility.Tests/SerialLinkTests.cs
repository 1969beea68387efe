/*
 * Checks the serial link between the main form and the device. It covers connecting and
 * disconnecting, a port that fails to open, and the terminal's line limit. It also covers the
 * command list, each settings dialog, the utility panel, rescanning ports, and saving the port on
 * close. Commands are checked through device.Taken, the commands the device has received in order.
 * Replies are checked through App.Terminal, the terminal's lines. GlobalClass and its settings are
 * static and outlive a test, so tests that change them put them back in finally blocks.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace AM43UpdatingUtility.Tests
{
    public class SerialLinkTests
    {
        /// <summary>
        /// Counts the terminal lines that start with DATA, which the device keeps sending until
        /// told to stop.
        /// </summary>
        static int DataLines(Form1 form)
        {
            return App.Terminal(form).Count(l => l.StartsWith("DATA"));
        }

        [Fact]
        public void Connect_finds_the_device_stores_its_serial_number_and_restarts_it_and_Disconnect_closes()
        {
            App.With((form, device) =>
            {
                App.Connect(form, device);
                // Connecting sends exactly two commands: the query "@H" and then "@R", the same
                // command that Reset/Restart sends further down.
                Assert.Equal(new[] { "@H", "@R" }, device.Taken);
                Assert.Equal("1234", GlobalClass.GetQuerySettingData("SerialNo"));
                Assert.Contains(App.Terminal(form), l => l.Contains("AM43 Digitizer (1234) v1.02"));
                // The update button and the control panel are enabled only while connected, as the
                // check after disconnecting shows.
                Assert.True(Ui.Run(() => Ui.Field<Button>(form, "btnUpdate").Enabled && Ui.Field<Panel>(form, "pnlControls").Enabled));

                Ui.Click(form, "btnConnect");
                // While connected the Connect button acts as Disconnect, and the port is closed on
                // the UI thread, so the test waits for it.
                Ui.WaitFor(() => !SerialRoutines.globalRef.comPort.IsOpen, "the port to close");
                Assert.False(Ui.Run(() => Ui.Field<Button>(form, "btnUpdate").Enabled || Ui.Field<Panel>(form, "pnlControls").Enabled));
                Assert.Equal("Connect", Ui.Run(() => form.btnConnect.Text));
            });
        }

        [Fact]
        public void A_port_that_cannot_be_opened_shows_the_message_and_Connect_again()
        {
            // The port name is deleted first so it cannot be opened, which makes Connect fail.
            const string broken = "/dev/ttyUSB78";
            File.Delete(broken);
            App.With((form, device) =>
            {
                Ui.Run(() => Ui.Field<ComboBox>(form, "cbxPorts").Items.Add(broken));
                Ui.Run(() => Ui.Field<ComboBox>(form, "cbxPorts").SelectedItem = broken);
                Ui.Post(() => form.btnConnect.PerformClick());
                // Two message boxes follow in order: the port name with "cannot be opened", then
                // advice about other devices.
                Assert.Equal(broken + " cannot be opened", Ui.Answer("OK"));
                Assert.StartsWith("Ensure that no other devices", Ui.Answer("OK"));
                Ui.WaitFor(() => form.btnConnect.Text == "Connect" && !Ui.Field<Panel>(form, "pnlControls").Enabled, "Connect again");
            });
        }

        [Fact]
        public void Terminal_shows_data_lines_and_commands_keeps_120_lines_and_Clear_empties_it()
        {
            App.With((form, device) =>
            {
                App.Connect(form, device);
                Ui.WaitFor(() => DataLines(form) > 0, "a data line");
                Assert.Contains("@R", App.Terminal(form));
                Ui.Run(() => { for (int i = 0; i < 130; i++) form.SendUpdateToTerminal("line " + i); });
                string[] terminal = App.Terminal(form);
                Assert.Equal(120, terminal.Length);
                Assert.Contains("line 129", terminal);
                Assert.DoesNotContain("line 0", terminal);
                Ui.Click(form, "btnClear");
                Assert.Empty(App.Terminal(form));
            });
        }

        [Fact]
        public void Stop_Query_and_Reset_commands_go_to_the_device_and_one_to_a_device_that_is_gone_shows_Data_stopped_and_Disconnect_closes()
        {
            App.With((form, device) =>
            {
                App.Connect(form, device);
                // After "@S" arrives, the 1.5-second pause lets data lines that were already sent
                // reach the terminal. The count must then stay the same for two more seconds.
                App.Send(form, "Stop Data");
                device.WaitFor("@S");
                Thread.Sleep(1500);
                int stopped = DataLines(form);
                Thread.Sleep(2000);
                Assert.Equal(stopped, DataLines(form));

                Ui.Run(() => extConsole.globalRef.ClearConsole());
                Ui.Run(() => Ui.Field<ListBox>(form, "lbxControls").SelectedItem = "Help/Query");
                // A double click on a list item is raised by calling the form's handler, with the
                // list item chosen first.
                Ui.Raise(form, "lbxControls_DoubleClick");
                Ui.WaitFor(() => device.Taken.Count(c => c == "@H") == 2, "the second query");
                Ui.WaitFor(() => extConsole.globalRef.rtfConsole.Text.Contains("**USER"), "the query in the console");
                // The terminal holds two "HIGH baud 38400" lines, one from the query at connect
                // and one from this second query.
                Assert.Equal(2, App.Terminal(form).Count(l => l.StartsWith("HIGH baud 38400")));

                App.Send(form, "Reset/Restart");
                Ui.WaitFor(() => DataLines(form) > stopped, "data lines again");

                // Once the device is disposed, the next command cannot be written, and "Data
                // stopped" shows in the terminal; this can take up to 30 seconds.
                device.Dispose();
                App.Send(form, "Stop Data");
                Ui.WaitFor(() => App.Terminal(form).Any(l => l.Contains("Data stopped")), "the failed write", 30);
                Ui.Click(form, "btnConnect");
                Ui.WaitFor(() => !SerialRoutines.globalRef.comPort.IsOpen, "the port to close");
            });
        }

        [Fact]
        public void Each_dialog_sends_its_command_for_each_choice_and_the_next_query_shows_it()
        {
            App.With((form, device) =>
            {
                App.Connect(form, device);
                // Each row gives the command, the dialog's combo box, the choices in order and the
                // command each choice sends. For example, "Disabled" sends "@T1" and "Enabled"
                // sends "@T0".
                Choose<ErrorReport>(form, "Error Reporting", "cbxErrorReport", new[] { "ON", "OFF" }, new[] { "@E1", "@E0" }, device);
                Choose<HIGHBaud>(form, "(INh/OUTh) Baud", "cbxHighBaud", new[] { "38400", "19200", "4800", "9600" }, new[] { "@B3", "@B2", "@B0", "@B1" }, device);
                Choose<INputBaudSet>(form, "In1 Baud", "cbxIN1Baud", new[] { "4800", "9600" }, new[] { "@I0", "@I1" }, device);
                Choose<Talk_OUT>(form, "OutTLK Switch", "cbxTalkOut", new[] { "Disabled", "Enabled" }, new[] { "@T1", "@T0" }, device);

                // The last choice in each row becomes the device's setting, so the query must show
                // OFF, 9600, 9600 and Enabled.
                App.Send(form, "Help/Query");
                // The connect query gave the first error reporting line, and this query gives the
                // second one.
                Ui.WaitFor(() => App.Terminal(form).Count(l => l.StartsWith("Error reporting")) == 2, "the query's reply");
                string[] terminal = App.Terminal(form);
                Assert.Contains("Error reporting OFF", terminal);
                Assert.Contains("HIGH baud 9600", terminal);
                Assert.Contains("IN1 baud 9600", terminal);
                Assert.Contains("OUT talk Enabled", terminal);
            });
        }

        /// <summary>
        /// For each choice, this opens dialog T through the main command list and picks the value.
        /// It then presses Send and waits until the device's last command is the expected one. The
        /// dialog must be hidden after sending.
        /// </summary>
        static void Choose<T>(Form1 form, string command, string choice, string[] values, string[] sent, Am43 device) where T : Form
        {
            for (int i = 0; i < values.Length; i++)
            {
                App.Send(form, command);
                T dialog = Ui.OpenForm<T>();
                Assert.NotNull(dialog);
                Ui.Run(() => Ui.Field<ComboBox>(dialog, choice).SelectedItem = values[i]);
                Ui.Click(dialog, "btnSend");
                Ui.WaitFor(() => device.Taken.Last() == sent[i], sent[i]);
                Assert.False(Ui.Run(() => dialog.Visible));
            }
        }

        [Fact]
        public void Serialize_sends_the_typed_number_and_Talk_Test_its_three_lines()
        {
            // Sets the private static flag through reflection, which makes the utility panel
            // visible. The finally block clears it again so later tests start without the panel.
            FieldInfo utilityMode = typeof(GlobalClass).GetField("_utilityMode", BindingFlags.Static | BindingFlags.NonPublic);
            utilityMode.SetValue(null, true);
            try
            {
                App.With((form, device) =>
                {
                    Assert.True(Ui.Run(() => Ui.Field<Panel>(form, "pnlUtility").Visible));
                    App.Connect(form, device);
                    Ui.Click(form, "btnSerialize");
                    SerialNo serialNo = Ui.OpenForm<SerialNo>();
                    // The serial dialog starts with the device's current serial number, 1234.
                    Assert.Equal("1234", Ui.Run(() => Ui.Field<TextBox>(serialNo, "tbxSerialNo").Text));
                    Ui.Run(() => Ui.Field<TextBox>(serialNo, "tbxSerialNo").Text = "4321");
                    Ui.Click(serialNo, "btnSend");
                    device.WaitFor("@N4321");
                    App.Send(form, "Help/Query");
                    Ui.WaitFor(() => App.Terminal(form).Contains("AM43 Digitizer (4321) v1.02"), "the new serial number");

                    Ui.Click(form, "btnTalker");
                    device.WaitFor("$TTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTTT");
                    // The talk test sends three lines starting with "$", and the long run of T's
                    // is the one the test waits for.
                    Assert.Equal(3, device.Taken.Count(c => c.StartsWith("$")));
                });
            }
            finally
            {
                utilityMode.SetValue(null, false);
            }
        }

        [Fact]
        public void Rescan_lists_a_port_that_appeared_after_the_start_and_keeps_the_chosen_one()
        {
            const string later = "/dev/ttyUSB79";
            App.With((form, device) =>
            {
                // The new port must be absent before the rescan, so its listing shows that Rescan
                // found it.
                Assert.DoesNotContain(later, Ui.Run(() => Ui.Field<ComboBox>(form, "cbxPorts").Items.Cast<string>().ToArray()));
                using (var laterDevice = new Am43(later))
                {
                    Ui.Click(form, "btnRescan");
                    Assert.Contains(later, Ui.Run(() => Ui.Field<ComboBox>(form, "cbxPorts").Items.Cast<string>().ToArray()));
                    // The chosen port stays selected after the list is rebuilt.
                    Assert.Equal(Am43.Port, Ui.Run(() => Ui.Field<ComboBox>(form, "cbxPorts").Text));
                }
            });
        }

        [Fact]
        public void Closing_asks_first_and_Yes_saves_the_port_for_the_next_start()
        {
            // This test starts and stops the program twice itself, so it creates its own device
            // instead of using App.With.
            using (var device = new Am43())
            {
                Form1 form = App.Start();
                try
                {
                    App.Connect(form, device);
                    Ui.Post(() => form.Close());
                    // Answering No cancels the close, so the form stays open and the port stays
                    // connected.
                    Assert.Equal("You chose to shutdown the AM43 Updating Utility.  Are you sure?", Ui.Answer("No"));
                    Assert.True(Ui.Run(() => form.Visible) && SerialRoutines.globalRef.comPort.IsOpen);

                    // The port is kept so it can still be checked once the form is disposed.
                    SerialPort port = SerialRoutines.globalRef.comPort;
                    Ui.Post(() => form.Close());
                    Ui.Answer("Yes");
                    Ui.WaitFor(() => form.IsDisposed && !port.IsOpen, "the program to end", 15);
                    // Answering Yes disposes the form and closes the port, and the port name is
                    // saved in the settings.
                    Assert.Equal(Am43.Port, Properties.Settings.Default.COMport);
                }
                finally
                {
                    App.Stop(form);
                }

                form = App.Start(null);
                try
                {
                    // The second start selects the saved port without a choice from the user.
                    Assert.Equal(Am43.Port, Ui.Run(() => Ui.Field<ComboBox>(form, "cbxPorts").Text));
                    // Only commands received after this point count, so "@R" shows that the new
                    // connect found the device.
                    int before = device.Taken.Length;
                    Ui.Post(() => form.btnConnect.PerformClick());
                    Ui.WaitFor(() => device.Taken.Skip(before).Contains("@R"), "the device to be found again");
                }
                finally
                {
                    App.Stop(form);
                }
            }
        }
    }
}
